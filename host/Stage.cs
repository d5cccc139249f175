// The game's two scenes as Unity's editor would have laid them out, built in code: the stage
// (scene 0) and the credits (scene 1). Sprites and clips are blank placeholders named after the
// fields that hold them; fields that no script reads stay unset.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Stage
{
    public static void Register()
    {
        Engine.AddScene(0, BuildStage);
        Engine.AddScene(1, () => new GameObject("Credits").AddComponent<Credits>());
    }

    private static void BuildStage()
    {
        // GameManager comes first, so that its Start sets the debate before TextManager splits it.
        GameObject stage = new GameObject("Stage");
        Text presenterSays = new GameObject("Presenter says").AddComponent<Text>();
        Add<GameManager>(stage, "myText", presenterSays);
        stage.AddComponent<TextManager>();
        Add<UIManager>(stage, "playerText", new GameObject("Line").AddComponent<Text>());
        AudioSource crowd = new GameObject("Crowd").AddComponent<AudioSource>();
        crowd.clip = new AudioClip { name = "sfxCrowd" };
        Add<AudioManager>(stage, "musicSource", new GameObject("Music").AddComponent<AudioSource>(),
            "crowdSource", crowd, "soundSource", new GameObject("Sound").AddComponent<AudioSource>(),
            "musicClip", "sfxMiss", "sfxPerf", "sfxWon", "sfxBoom");
        Add<AudienceScript>(stage, "redM", Reaction("redM"), "blueM", Reaction("blueM"),
            "redF", Reaction("redF"), "blueF", Reaction("blueF"));
        for (int i = 1; i <= 4; i++)
        {
            Place("Paddle" + i, i * 4 - 10, -4);
        }

        // The player comes before the presenter, so that the key that starts the round is not
        // also typed.
        GameObject player = new GameObject("Player");
        player.AddComponent<SpriteRenderer>();
        Add<AnimController>(player, "calmOpen", "calmClosed", "exciteOpen", "exciteClosed", "sadOpen",
            "sadClosed", "flubSet", "winFace", "loseFace");
        Add<PlayerController>(player, "newText", new GameObject("Typed").AddComponent<Text>(),
            "speechBubble", Place("Player bubble", -4, 8), "speechBubbleR", Place("Opponent bubble", 4, 8),
            "targetPos", Place("Player bubble spot", -4, 3).transform,
            "targetPosR", Place("Opponent bubble spot", 4, 3).transform);

        GameObject presenter = new GameObject("Presenter");
        Add<IntroScript>(presenter, "myText", presenterSays, "mClosed", "mOpen",
            "myRend", presenter.AddComponent<SpriteRenderer>());

        // The left curtain hides the player, the right one the opponent.
        GameObject left = Place("Left curtain", -4, 0);
        left.AddComponent<drapesScript>();
        GameObject right = Place("Right curtain", 4, 0);
        right.AddComponent<drapesScript>();
        GameObject curtain = Place("Curtain", 0, 0);
        Add<CurtainScript>(curtain, "lCurtain", left, "rCurtain", right);
        Add<GameEndTransition>(curtain, "lCurtain", left, "rCurtain", right,
            "targetPosL", Place("Left curtain spot", -4, 0).transform,
            "targetPosR", Place("Right curtain spot", 4, 0).transform);

        GameObject opponent = new GameObject("Opponent");
        opponent.tag = "Enemy";
        opponent.AddComponent<SpriteRenderer>();
        GameObject opponentSays = new GameObject("Opponent says");
        opponentSays.AddComponent<Text>();
        Add<AIRead>(opponentSays, "useThisText", true, "mClosed", "mOpen", "textToShow",
            "Friends, look into your bowl. A liquid, a spoon, and morsels that float in it: that is soup "
            + "by any honest measure. Milk is the broth of the dairy and the flakes are its noodles. "
            + "Cold soups exist, and nobody calls them heresy. Deny it and you deny your own breakfast!");

        GameObject timer = new GameObject("Timer");
        timer.AddComponent<SpriteRenderer>();
        Add<TimeKeeper>(timer, "tFull", "t3Q", "tHalf", "t1Q", "tEmpty");
    }

    // A reaction that the audience throws; made outside the scene, as a prefab.
    private static GameObject Reaction(string name)
    {
        GameObject reaction = Engine.Prefab(name);
        reaction.AddComponent<SpriteRenderer>();
        reaction.AddComponent<Rigidbody2D>();
        reaction.AddComponent<PaddleScript>();
        return reaction;
    }

    private static GameObject Place(string name, float x, float y)
    {
        GameObject placed = new GameObject(name);
        placed.transform.position = new Vector3(x, y, 0.0f);
        return placed;
    }

    // Adds a component and sets its serialized fields by name, as Unity's loader does: each name is
    // followed by its value, but a Sprite or AudioClip field named alone gets a placeholder.
    private static T Add<T>(GameObject owner, params object[] fields) where T : Component, new()
    {
        T component = owner.AddComponent<T>();
        for (int i = 0; i < fields.Length; i++)
        {
            FieldInfo field = typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (field.FieldType == typeof(Sprite))
            {
                field.SetValue(component, new Sprite { name = field.Name });
            }
            else if (field.FieldType == typeof(AudioClip))
            {
                field.SetValue(component, new AudioClip { name = field.Name });
            }
            else
            {
                field.SetValue(component, fields[++i]);
            }
        }
        return component;
    }
}
