// One test a job, each played from the start of the host's stage, then the branches they rest on.
using System.Linq;
using UnityEngine;
using Xunit;

public class Jobs
{
    [Fact]
    public void IntroRaisesTheCurtainsAndPagesToTheRound()
    {
        Play play = new Play();
        play.Keys("\t");
        play.Wait(60);
        // The curtain was placed at height 0 in the stage, so a height above 4 shows it was raised
        // during the first 60 waits.
        Assert.True(play.Height("Curtain") > 4.0f);
        Assert.Empty(play.Said("Presenter says"));
        play.Wait(90);
        Assert.Equal(new[] { "Welcome, oh great debater, to Civil Discourse." }, play.Said("Presenter says"));
        Assert.Contains("sprite mOpen", play.Said("Presenter"));

        play.Keys(new string('x', 10));
        play.Wait(30);
        Assert.Equal("Arguing for our topic today: Salazar Silvertongue.", play.Said("Presenter says").Last());
        Assert.True(play.Height("Right curtain") > 0.0f);
        // The left curtain was placed at height 0 and has not moved yet, so the exact comparison
        // holds while only the opponent's side has opened.
        Assert.Equal(0.0f, play.Height("Left curtain"));
        play.Keys("x");
        play.Wait(120);
        Assert.True(play.Height("Left curtain") > 0.0f);
        // Both bubble spots sit at height 3 in the stage. Vector3.MoveTowards returns the target
        // itself once it is within one step, so the bubbles end exactly on 3.0.
        Assert.Equal(3.0f, play.Height("Player bubble"));
        Assert.Equal(3.0f, play.Height("Opponent bubble"));

        play.Keys("xxx");
        Assert.False(GameManager.roundStart);
        play.Keys("x");
        Assert.True(GameManager.roundStart);
        play.Wait(1);
        Assert.Equal(16, play.Said("Presenter says").Length);
        Assert.Equal("Is Cereal A Soup?", play.Said("Presenter says").Last());
        // Updates run in the order components were created, and the player's were created before
        // the presenter's. So the key that started the round is not also typed.
        Assert.Equal("", play.Shown("Typed"));
    }

    [Fact]
    public void TypingTheArgumentLineByLine()
    {
        Play play = new Play();
        play.StartRound("Mza");
        Assert.Equal("Many of you have asked,", play.Shown("Line"));
        Assert.Equal("Mz", play.Shown("Typed"));
        Assert.Equal("colour red", play.Said("Typed").Last());
        Assert.Equal("sprite flubSet", play.Said("Player").Last());
        Assert.True(play.Saw("Sound: plays sfxMiss"));
        play.Keys("\b");
        Assert.Equal("colour black", play.Said("Typed").Last());

        // Two keys in one frame, a wrong one and then a right one.
        Engine.Frame(1.0f / 60.0f, true, "zn");
        // Only a frame's final colour is written, so this checks the colour after both keys, not
        // after the first.
        Assert.Equal("colour red", play.Said("Typed").Last());
        play.Keys("y\b\b");
        Assert.Equal("M", play.Shown("Typed"));

        play.Keys("any of you have asked,");
        Assert.Equal("colour green", play.Said("Typed").Last());
        play.Wait(5);
        Assert.Equal("does cereal count as a soup?", play.Shown("Line"));
        play.Keys("\b");
        Assert.Equal("", play.Shown("Typed"));
        // The favour is a float, so it is compared to three decimal places.
        Assert.Equal(10.0f, PlayerController.partyFavor, 3);
        Assert.False(play.Saw("Sound: plays sfxPerf"));

        play.TypeLine();
        play.Wait(60);
        Assert.Equal(24.0f, PlayerController.partyFavor, 3);
        Assert.True(play.Saw("Sound: plays sfxPerf"));
    }

    [Fact]
    public void OpponentRevealsTheSpeechWordByWord()
    {
        Play play = new Play();
        play.StartRound();
        play.Wait(600);
        string[] said = play.Said("Opponent says");
        Assert.Equal(new[] { "hidden", "Friends,", "shown" }, said.Take(3));
        // The first text, "Friends,", is written before the "shown" marker, so it is put back in
        // front of the texts that follow it.
        string[] texts = said.Skip(3).Prepend("Friends,").ToArray();
        Assert.True(texts.Length > 5);
        for (int i = 1; i < texts.Length; i++)
        {
            // Each text has one word more than the one before, for example "Friends," (1 word)
            // then "Friends, look" (2 words).
            Assert.Equal(texts[i - 1].Split(' ').Length + 1, texts[i].Split(' ').Length);
        }
        Assert.Contains("sprite mOpen", play.Said("Opponent"));

        play.Wait(6600);
        Assert.Equal("hidden", play.Said("Opponent says").Last());
    }

    [Fact]
    public void StandingFollowsTheFavour()
    {
        Play play = new Play();
        play.StartRound();
        for (int i = 0; i < 6; i++)
        {
            play.TypeLine();
        }
        play.Wait(400);
        Assert.True(GameManager.onFire);
        Assert.StartsWith("sprite excite", play.Said("Player").Last());
        // The stage puts paddles at x = i * 4 - 10 for i from 1 to 4, that is at -6, -2, 2 and 6,
        // all at height -4. So (6, -4, 0) is the fourth paddle's spot.
        Assert.True(play.Saw("blueF(Clone): spawned at (6, -4, 0)"));

        play.Wait(400);
        // The clone started at height -4, so a greater height shows that an impulse moved its body
        // upwards.
        Assert.True(GameObject.Find("blueF(Clone)").transform.position.y > -4.0f);
        Assert.True(GameManager.wayBehind);
        Assert.StartsWith("sprite sad", play.Said("Player").Last());
        play.Wait(500);
        // Either of the two left paddles, at x -6 or -2, may be the spawn point.
        Assert.True(play.Saw("redM(Clone): spawned at (-6, -4, 0)") || play.Saw("redM(Clone): spawned at (-2, -4, 0)"));

        play.TypeLine();
        Assert.False(GameManager.wayBehind);
        Assert.StartsWith("sprite calm", play.Said("Player").Last());
    }

    [Fact]
    public void TimerEmptiesOverTheRound()
    {
        Play play = new Play();
        play.StartRound();
        play.Wait(7180);
        Assert.False(GameManager.roundEnd);
        play.Wait(20);
        Assert.True(GameManager.roundEnd);
        // Each timer sprite appears once, because a change is written only when it differs from
        // the value at the start of its frame.
        Assert.Equal(new[] { "sprite tFull", "sprite t3Q", "sprite tHalf", "sprite t1Q", "sprite tEmpty" }, play.Said("Timer"));
    }

    [Fact]
    public void TypingEveryLineWinsTheVerdictThenTheCredits()
    {
        Play play = new Play();
        play.StartRound();
        while (!GameManager.roundEnd)
        {
            play.TypeLine();
        }
        Assert.Contains("That this mistake in dish identity", play.Said("Line"));
        Assert.Equal("Enough! We have come to a verdict.", play.Said("Presenter says").Last());

        play.Wait(545);
        Assert.Equal(new[] { "Enough! We have come to a verdict.", "The winner is...", "You!" }, play.Said("Presenter says").TakeLast(3));
        Assert.Equal("sprite winFace", play.Said("Player").Last());
        Assert.True(play.Saw("Sound: plays sfxWon"));
        Assert.False(play.Saw("Sound: plays sfxBoom"));
        Assert.True(play.Closes("Right curtain", "Left curtain"));

        play.Wait(250);
        Assert.True(play.Saw("Sound: plays sfxBoom"));
        // The engine builds the next scene only at the end of a frame, after that frame's scripts
        // have run, and writes this line at that point.
        Assert.False(play.Saw("Application: loads scene 1"));
        play.Wait(300);
        Assert.True(play.Saw("Application: loads scene 1"));
        play.Keys("\x1b");
        Assert.True(play.Saw("Application: quits"));
    }

    [Fact]
    public void WaitingOutTheTimerLosesAndAClickQuitsTheCredits()
    {
        Play play = new Play();
        play.StartRound();
        play.Wait(7745);
        Assert.Equal("Salazar Silvertongue!", play.Said("Presenter says").Last());
        Assert.Equal("sprite loseFace", play.Said("Player").Last());
        Assert.False(play.Saw("Sound: plays sfxWon"));
        Assert.True(play.Closes("Left curtain", "Right curtain"));

        play.Wait(600);
        Assert.True(play.Saw("Application: loads scene 1"));
        // Tab stands for a click, because Program.Step maps it to KeyCode.Mouse0.
        play.Keys("\t");
        Assert.True(play.Saw("Application: quits"));
    }

    [Fact]
    public void MusicAndCrowdPlayThroughTheRoundOnly()
    {
        Play play = new Play();
        play.StartRound();
        Assert.Equal(new[] { "plays musicClip" }, play.Said("Music"));
        Assert.Equal(new[] { "plays sfxCrowd" }, play.Said("Crowd"));
        play.Wait(7200);
        // "stops" is written only when the source was playing, so this shows each source was
        // started and then stopped.
        Assert.Equal(new[] { "plays musicClip", "stops" }, play.Said("Music"));
        Assert.Equal(new[] { "plays sfxCrowd", "stops" }, play.Said("Crowd"));
    }

    [Fact]
    public void EscapeQuitsDuringTheGame()
    {
        Play play = new Play();
        play.StartRound();
        Assert.False(play.Saw("Application: quits"));
        play.Keys("\x1b");
        Assert.True(play.Saw("Application: quits"));
    }
}
