/*
 * Runs the pre-round intro. A mouse click sets CurtainsUp; CurtainScript then raises the curtain
 * and sets tutStart two seconds later, and from then on each key press advances a numbered
 * tutorial line. Cases 11 and 12 set rCurtainRaise and lCurtainRaise, and case 16 hands over to
 * gameplay by setting GameManager.roundStart. During the round the text shows the topic and the
 * sprite stays closed; on round end this object destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroScript : MonoBehaviour
{
    [SerializeField]
    private GameObject bigDrapes;
    [SerializeField]
    private GameObject smallDrapesL;
    [SerializeField]
    private GameObject smallDrapesR;

    public static bool CurtainsUp;
    public static bool lCurtainRaise;
    public static bool rCurtainRaise;
    public bool advanceText = false;

    public static bool tutStart;

    private int curText;
    private float stateTimer;

    [SerializeField]
    private Text myText;
    [SerializeField]
    private Sprite mClosed;
    [SerializeField]
    private Sprite mOpen;
    [SerializeField]
    private SpriteRenderer myRend;


	// Use this for initialization
	void Start ()
    {
        CurtainsUp = false;
        advanceText = false;
        // curText starts at 1, so the first tutorial line shows on the first frame tutStart is
        // set, before any key press.
        curText = 1;
	}
	
	// Update is called once per frame
	void Update ()
    {
        GameStart();
        ChangeSprite();

        if (GameManager.roundStart && !GameManager.roundEnd)
        {
            // This runs after ChangeSprite, so during the round the closed sprite always wins.
            myRend.sprite = mClosed;
        }
	}

    private void GameStart()
    {
        if (GameManager.roundEnd)
        {
            Destroy(gameObject);
        }

        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            CurtainsUp = true;
        }


        if (GameManager.roundStart && !GameManager.roundEnd)
        {
            curText = 0;
            myText.text = "Is Cereal A Soup?";
        }

        if (tutStart && !GameManager.roundStart)
        {
            // Input.anyKeyDown is also true for mouse buttons, so clicks advance the text too. The
            // cap stops curText at 16: a press at 15 gives 16, and later presses change nothing.
            if (Input.anyKeyDown && curText <= 15)
            {
                curText++;
            }
            switch (curText)
            {

                case 1:
                    {
                        myText.text = "Welcome, oh great debater, to Civil Discourse.";

                        break;
                    }
                case 2:
                    {
                        myText.text = "Is this your first time? I will assume as much.";

                        break;
                    }
                case 3:
                    {
                        myText.text = "Under this proscenium of pedantry you will be arguing for your life.";

                        break;
                    }
                case 4:
                    {
                        myText.text = "How is this done you ask?";

                        break;
                    }
                case 5:
                    {
                        myText.text = "1) You will be typing your argument as it is presented to you.";

                        break;
                    }
                case 6:
                    {
                        myText.text = "2) The speed at which you type will grant you favour with the audience.";

                        break;
                    }
                case 7:
                    {
                        myText.text = "If you make a mistake, go back and fix it quickly!";

                        break;
                    }
                case 8:
                    {
                        myText.text = "3) Remember to finish before the timer runs out.";

                        break;
                    }
                case 9:
                    {
                        myText.text = "4) The debater with the least favour at the end of each round will be eliminated.";

                        break;
                    }
                case 10:
                    {
                        myText.text = "Painfully.";

                        break;
                    }
                case 11:
                    {
                        myText.text = "Arguing for our topic today: Salazar Silvertongue.";

                        // The static flag lets CurtainScript raise the right curtain, and it stays
                        // set afterwards.
                        rCurtainRaise = true;

                        break;
                    }
                case 12:
                    {
                        myText.text = "Arguging against our topic today: You.";

                        // lCurtainRaise also makes PlayerController start lowering both speech
                        // bubbles.
                        lCurtainRaise = true;

                        break;
                    }
                case 13:
                    {
                        myText.text = "And the topic...";

                        break;
                    }
                case 14:
                    {
                        myText.text = "Is Cereal A Soup?";

                        break;
                    }
                case 15:
                    {
                        myText.text = "Press any key to begin, and may the words be in your favor!";

                        break;
                    }

                case 16:
                    {
                        // Clearing tutStart stops this switch and ChangeSprite. Setting roundStart
                        // starts GameManager's round loop, the music and the word input.
                        tutStart = false;
                        GameManager.roundStart = true;
                        break;
                    }
            }
        }
    }


    private void ChangeSprite()
    {
        if(tutStart)
        {
            stateTimer += Time.deltaTime;

            // The timer wraps every 0.3 s: up to 0.1 s shows mClosed, from 0.2 s shows mOpen, and
            // in between the last sprite stays.
            if(stateTimer >= 0.3f)
            {
                stateTimer = 0;
            }
            else if (stateTimer <= 0.1f)
            {
                myRend.sprite = mClosed;
            }
            else if (stateTimer >= 0.2f)
            {
                myRend.sprite = mOpen;
            }
        }
    }
}
