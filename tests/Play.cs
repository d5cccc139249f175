// Plays the host's own stage through the stand-in's frames, with keys pressed as a player would,
// and reads back what the player was shown.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
    private readonly StringWriter output = new StringWriter();

    public Play()
    {
        // The frame that loads the stage is the last of the scene before; no script of the stage
        // has run yet when it ends.
        Stage.Register();
        Application.LoadLevel(0);
        Program.Step(null);

        // The scripts never set these back between scenes.
        IntroScript.lCurtainRaise = false;
        IntroScript.rCurtainRaise = false;
        IntroScript.tutStart = false;
        GameManager.targetWord = null;
        PlayerController.wrongWord = false;
        PlayerController.comboActive = false;
        Console.SetOut(output);
    }

    public void Keys(string keys)
    {
        foreach (char key in keys)
        {
            Program.Step(key);
        }
    }

    public void Wait(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Program.Step(null);
        }
    }

    // A click, two seconds for the curtain, then fifteen keys through the presenter's pages and
    // any first keys of the line straight after, from the round's first frame.
    public void StartRound(string firstKeys = "")
    {
        Keys("\t");
        Wait(130);
        Keys(new string('x', 15) + firstKeys);
        Wait(5);
    }

    // Types the line shown, one key a frame, and waits for the next.
    public void TypeLine()
    {
        Keys(Shown("Line"));
        Wait(5);
    }

    public string Shown(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    public float Height(string name)
    {
        return GameObject.Find(name).transform.position.y;
    }

    // Over a second, the closing curtain rises less than the other, which CurtainScript still
    // raises.
    public bool Closes(string closing, string other)
    {
        float closingFrom = Height(closing);
        float otherFrom = Height(other);
        Wait(60);
        return Height(closing) - closingFrom < Height(other) - otherFrom;
    }

    // Every change written for the object, in order, texts without their quotes.
    public string[] Said(string name)
    {
        return output.ToString().Split('\n').Where(l => l.StartsWith(name + ": "))
            .Select(l => l.Substring(name.Length + 2).Trim('"')).ToArray();
    }

    public bool Saw(string line)
    {
        return output.ToString().Contains(line + "\n");
    }
}
