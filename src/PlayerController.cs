/*
 * Handles the player's typing. During the round, each frame it appends the characters typed that
 * frame, compares the text with the current sentence, and copies the next target from
 * GameManager.targetWord. A completed sentence is scored on the following frame, which adds favor
 * and advances GameManager.curWord so TextManager supplies the next sentence. The static
 * wrongWord, comboActive and partyFavor feed the sprite, audio and favor logic.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    [SerializeField]
    private Text newText;

    private string curWord = string.Empty;
    public static bool wrongWord;
    private bool wordComplete;
    private bool comboFail;
    public static bool comboActive;
    public static int wordCount;
    public static float partyFavor;

    [SerializeField]
    private GameObject speechBubble;
    [SerializeField]
    private GameObject speechBubbleR;

    [SerializeField]
    private Transform targetPos;
    [SerializeField]
    private Transform targetPosR;

    public float speed;

    // Use this for initialization
    void Start ()
    {
        newText.text = string.Empty;

        speed = 3f;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (IntroScript.lCurtainRaise)
        {
            LowerBubble();
        }
		if (!GameManager.roundEnd && GameManager.roundStart)
        {
            InputWord();
            CheckWord();
            GetWord();
        }

        else 
        {
            newText.text = string.Empty;
            return;
        }
	}

    private void GetWord()
    {
        curWord = GameManager.targetWord;
    }

    private void InputWord()
    {
        // In a frame where Return is pressed, every character typed in that frame is dropped.
        if (!Input.GetKeyDown(KeyCode.Return))
        {
            char temp;
            string str = Input.inputString;

            for (int i = 0; i < str.Length; i++)
            {
                temp = str[i];

                if (temp == "\b"[0])
                {
                    if (newText.text.Length != 0)
                    {
                        newText.text = newText.text.Substring(0, newText.text.Length - 1);
                    }
                }

                else if (newText.text.Length <= 100 && !wrongWord)
                {
                    // After a mismatch, wrongWord blocks new characters, so the player can only
                    // backspace until the text matches again. The length check lets the text grow
                    // to at most 101 characters.
                    newText.text += temp;
                }
            }
        }
    }

    private void CheckWord()
    {
        // Completion is detected on one frame and scored on the next, so the green text shows for
        // one frame before it is cleared.
        if (wordComplete)
        {
            FavorAdd();
            GameManager.curWord++;
            newText.text = string.Empty;
            wordComplete = false;
            comboFail = false;
        }

        else if (newText.text.Length != 0)
        {
            // The text is compared with the target GetWord copied on the previous frame. With
            // target "Is!", typing "Ix" matches at index 0 and fails at index 1, which turns the
            // text red. Characters past the target's length are not compared, so "Is!!" stays
            // black but cannot complete until trimmed.
            for (int i = 0; i < curWord.Length && i < newText.text.Length; i++)
            {
                if (newText.text == curWord)
                {
                    newText.color = Color.green;
                    wordComplete = true;
                }

                else if (newText.text[i] == curWord[i])
                {
                    newText.color = Color.black;
                    wrongWord = false;
                }

                else if (newText.text[i] != curWord[i])
                {
                    newText.color = Color.red;
                    // comboFail stays set until the sentence is completed, so one mistake anywhere
                    // in a sentence forfeits its bonus even after it is corrected.
                    comboFail = true;
                    wrongWord = true;
                    break;
                }
            }
        }

        else if (newText.text.Length == 0)
        {
            wrongWord = false;
        }
    }

    private void FavorAdd()
    {
        partyFavor += 10.0f;
        CheckCombo();
    }

    private void CheckCombo()
    {
        if (comboFail)
        {
            comboActive = false;
        }
        else if (!comboFail)
        {
            // The bonus scales the whole total, not just the new points: 50 becomes 60 with the
            // base 10, then 72.
            partyFavor = partyFavor * 1.2f;
            comboActive = true;
        }
    }

    private void LowerBubble()
    {

        float step = speed * Time.deltaTime;

        speechBubble.gameObject.transform.position = Vector3.MoveTowards(speechBubble.transform.position, targetPos.position, step);
        speechBubbleR.gameObject.transform.position = Vector3.MoveTowards(speechBubbleR.transform.position, targetPosR.position, step);

        if (GameManager.roundEnd)
        {
            Destroy(speechBubble);
            Destroy(speechBubbleR);
        }
    }
}
