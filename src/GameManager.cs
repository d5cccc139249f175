/*
 * Holds the round state that other scripts share through static fields, and runs the round. Awake
 * resets those statics and Start picks the debate text. During the round, FavorMeter sets the mood
 * flags each frame, ReadWords copies the current sentence from TextManager, and CheckEnd ends the
 * round on an empty sentence or after 120 s. Once roundEnd is set, ReadWords clears roundStart on
 * the next frame and GameEnd plays the verdict, setting gameWin or gameLose for the other scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public static string debateTopic;
    private int debateNum;

    public static int curWord;
    public static string targetWord;
    private bool wrongWord;

    public static bool roundStart;
    public static bool roundEnd;
    private bool endSequence;

    public static float stateTimer;
    private float pointsTimer;
    private float enemyFavor;

    public static bool gameStart;
    public static bool onFire;
    public static bool wayBehind;

    [SerializeField]
    private Text myText;

    [SerializeField]
    private GameObject titleCard;

    public static bool gameWin;
    public static bool gameLose;
    private float winTimer;


    void Awake ()
    {
        // Static fields keep their values across scene loads, so they are reset here, ahead of the
        // Start methods that read them.
        roundStart = false;
        roundEnd = false;

        debateNum = 1;
        curWord = 0;
        stateTimer = 0.0f;
        PlayerController.partyFavor = 0.0f;
        enemyFavor = 0.0f;

        onFire = false;
        wayBehind = false;

        gameWin = false;
        gameLose = false;

    }
	
	// Update is called once per frame
	void Update ()
    {
        PlayerOptions();

        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            gameStart = true;
        }
        
        if (roundStart)
        {
            FavorMeter();
            ReadWords();
            CheckEnd();
        }
        
        if(roundEnd)
        {
            GameEnd();
        }

    }

    void Start()
    {
       PlayerSide();
    }

    private void ReadWords()
    {
        targetWord = TextManager.newWords;

        if (roundEnd)
        {
            roundStart = false;
            endSequence = true;

        }
    }

    private void PlayerSide()
    {
        switch (debateNum)
        {
            case 1:
            {
                    // Each sentence ends with ':', which TextManager splits on, so each segment is
                    // one sentence to type. The trailing ':' leaves an empty final segment that
                    // ends the round. TextManager splits this string, so it must be assigned
                    // before that runs.
                    debateTopic = "Many of you have asked,:does cereal count as a soup?:"
                        + "I am here to say NAY!:"
                        + "Cereal cannot be considered soup.:"
                        + "Soup requires broth, of which milk is not.:"
                        + "Soup and cereal have different consistencies.:"
                        + "A soup has the warmth of the hearth.:"
                        + "Bringing warmth to a chilled soul.:"
                        + "Would you reach for a bowl of cereal on a cold day?:"
                        + "I shudder to think...:"
                        + "The effects that would have on frozen bones!:"
                        + "The thought brings forth visions.:"
                        + "Visions of pain and suffering!:"
                        + "Endless torment as you take the first sip.:"
                        + "Realizing the folly of your ways.:"
                        + "You have not reached for soup.:"
                        + "You have reached for heresy in a bowl!:"
                        + "By the heavens.:"
                        + "It is a severe error to call cereal a soup.:"
                        + "It does not matter what is in the liquid.:"
                        + "A frigid bouquet.:"
                        + "A banshee of a borscht.:"
                        + "A ghost of a goulash.:"
                        + "A spectre of that noble dish that is soup.:"
                        + "I ask you my fellow diners.:"
                        + "Ask not of your waiter:"
                        + "to bring you marshmallow filled bowls:"
                        + "of MILK and CORN:"
                        + "when SOUP is what you desire!:"
                        + "Make haste to ensure:"
                        + "That this mistake in dish identity:"
                        + "will never last.:"
                        + "Cereal!:"
                        + "Is!:"
                        + "Not!:"
                        + "Soup!:";

                    break;
                }
            case 2:
                {
                    debateTopic = "This is the second of two debates.:";
                    break;
                }
        }
    }

    private void CheckEnd()
    {
        // targetWord becomes empty when TextManager reaches the trailing empty segment, that is,
        // after the last sentence has been typed.
        if (targetWord == string.Empty)
        {
            Debug.Log("Game over!");
            roundEnd = true;
            targetWord = string.Empty;
        }

        stateTimer += Time.deltaTime;

        // The round lasts 120 seconds; TimeKeeper reads this same timer.
        if (stateTimer >= 120.0f)
        {
            roundEnd = true;
            stateTimer = 0.0f;
        }
        // From 100 s on, pointsTimer is reset every frame, so it never reaches 16 and enemyFavor
        // stops rising for the last 20 s.
        if (stateTimer >= 100.0f)
        {
            pointsTimer = 0.0f;
        }

        if (roundEnd)
        {
            targetWord = string.Empty;
        }
    }

    private void FavorMeter()
    {
        pointsTimer += Time.deltaTime;


        // Every 16 s the opponent's favor jumps to 20 above the player's, which puts the player
        // behind at once. For example, at partyFavor 50, enemyFavor becomes 70 and wayBehind holds
        // until the player reaches 70.
        if (pointsTimer >= 16.0f)
        {
            enemyFavor = PlayerController.partyFavor + 20.0f;
            pointsTimer = 0.0f;
        }

        if (PlayerController.partyFavor < enemyFavor)
        {
            wayBehind = true;
            onFire = false;
        }

        else if (PlayerController.partyFavor - enemyFavor <= 100f)
        {
            // A lead of exactly 100 lands here, so onFire needs a lead above 100.
            wayBehind = false;
            onFire = false;
        }
        else if (PlayerController.partyFavor - enemyFavor >= 100f)
        {
            onFire = true;
            wayBehind = false;
        }
    }

    private void GameEnd()
    {
        if (roundEnd)
        {
            // The verdict is timed on winTimer: 0–4 s shows the first line, 5–8 s the second, and
            // 9–13 s names the winner. In the gaps between these ranges the text stays as it was.
            winTimer += Time.deltaTime;

            if (winTimer >= 0.0f && winTimer <= 4.0f)
            {
                myText.text = "Enough! We have come to a verdict.";
            }

            if (winTimer >= 5.0f && winTimer <= 8.0f)
            {
                myText.text = "The winner is...";
            }

            else if (winTimer >= 9.0f && winTimer <= 13.0f)
            {
                // FavorMeter never sets both flags together and stops once roundStart is cleared,
                // so the player wins exactly when the last wayBehind value is false.
                if (onFire || !wayBehind)
                {
                    myText.text = "You!";
                    gameWin = true;
                    // The delayed Destroy removes the Text component 1.5 s later; it is requested
                    // again on each frame of this window.
                    Destroy(myText, 1.5f);
                }
                else if (wayBehind)
                {
                    myText.text = "Salazar Silvertongue!";
                    gameLose = true;
                    Destroy(myText, 1.5f);
                }
            }
        }
    }

    private void PlayerOptions()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

}
