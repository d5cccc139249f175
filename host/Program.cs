// Does what Unity would do for this game: registers the two scenes, loads the stage and runs the
// frames at 60 a second, passing on at most one key from the console a frame.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program
{
    private static readonly ConcurrentQueue<char> keys = new ConcurrentQueue<char>();

    public static void Main()
    {
        Stage.Register();
        Application.LoadLevel(0);
        new Thread(ReadKeys) { IsBackground = true }.Start();

        Stopwatch clock = Stopwatch.StartNew();
        for (long frame = 1; !Engine.quit; frame++)
        {
            Step(keys.TryDequeue(out char key) ? key : null);
            long wait = frame * 1000 / 60 - clock.ElapsedMilliseconds;
            if (wait > 0)
            {
                Thread.Sleep((int)wait);
            }
        }
    }

    // Runs one frame of 1/60 s with the key pressed in it, if any. Tab stands for the left mouse
    // button, as a console has none.
    public static void Step(char? key)
    {
        float deltaTime = 1.0f / 60.0f;
        switch (key)
        {
            case null:
                Engine.Frame(deltaTime, false, string.Empty);
                break;
            case '\t':
                Engine.Frame(deltaTime, true, string.Empty, KeyCode.Mouse0);
                break;
            case '\x1b':
                Engine.Frame(deltaTime, true, string.Empty, KeyCode.Escape);
                break;
            case '\r':
            case '\n':
                Engine.Frame(deltaTime, true, string.Empty, KeyCode.Return);
                break;
            case '\b':
            case '\x7f':
                Engine.Frame(deltaTime, true, "\b");
                break;
            default:
                Engine.Frame(deltaTime, true, char.IsControl(key.Value) ? string.Empty : key.Value.ToString());
                break;
        }
    }

    private static void ReadKeys()
    {
        if (Console.IsInputRedirected)
        {
            for (int read = Console.In.Read(); read >= 0; read = Console.In.Read())
            {
                keys.Enqueue((char)read);
            }
        }
        else
        {
            while (true)
            {
                keys.Enqueue(Console.ReadKey(true).KeyChar);
            }
        }
    }
}
