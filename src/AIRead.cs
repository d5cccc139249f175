/*
 * Reveals a text one word at a time once the round starts, while flapping the sprite of the object
 * tagged "Enemy" between two mouth sprites. Start builds the word list and hides the text. Each
 * frame, Fade starts the reveal coroutine on round start and stops and hides it on round end,
 * while ChangeSprite cycles the sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AIRead : MonoBehaviour
{
    [SerializeField]
    private Text textToUse;

    [SerializeField]
    private bool useThisText;

    [TextArea(4, 15)]
    [SerializeField]
    private string textToShow;

    [SerializeField]
    private bool useTextText;

    [SerializeField]
    private float fadeSpeedMultiplier;

    [SerializeField]
    private bool fade;

    [SerializeField]
    private SpriteRenderer myRend;

    [SerializeField]
    private Sprite mClosed;
    [SerializeField]
    private Sprite mOpen;

    [SerializeField]
    private GameObject speechBubble;

    [SerializeField]
    private Transform targetPos;

    public float speed;
    private float colorFloat;
    private int colorInt;
    private int wordCounter = 0;
    private string shownText = null;
    private string[] words;
    private int lineCount = 0;
    private float stateTimer;
    private bool startNow = false;
	// Use this for initialization
	void Start ()
    {
        startNow = false;
        stateTimer = 0.0f;
        // Replaces any renderer assigned in the inspector with the one on the "Enemy"-tagged
        // object.
        myRend = GameObject.FindGameObjectWithTag("Enemy").GetComponent<SpriteRenderer>();

        if (useThisText)
        {
            textToUse = GetComponent<Text>();
        }
        if (useTextText)
        {
            textToShow = textToUse.text;
        }
        words = textToShow.Split(new char[] { ' ' });
        textToUse.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        Fade();
        ChangeSprite();
        fadeSpeedMultiplier = Random.Range(0.1f, 0.95f);
    }

    IEnumerator FadeInText()
    {
        // While colorFloat climbs to 0.5, the current word is shown after the committed text; then
        // the word is committed and colorFloat restarts at 0.1. The first word therefore takes
        // 0.5/fadeSpeedMultiplier seconds and later ones 0.4/multiplier, e.g. 0.8 s at 0.5, with
        // the multiplier redrawn every frame in Update.
        while (wordCounter < words.Length)
        {
            if (colorFloat < 0.5f)
            {
                colorFloat += Time.deltaTime * fadeSpeedMultiplier;
                textToUse.text = shownText + words[wordCounter];
            }
            else
            {
                colorFloat = 0.1f;
                shownText = shownText + words[wordCounter] + ' ';
                wordCounter++;
                lineCount++;
            }
            // lineCount counts words, so the shown text is wiped after every 16 words.
            if (lineCount >= 16)
            {
                shownText = string.Empty;
                lineCount = 0;
            }
            yield return null;
        }
    }

    public void Fade()
    {
        if (GameManager.roundStart && !startNow)
        {
            StartCoroutine(FadeInText());
            // startNow keeps the coroutine from starting again on later frames of the round; only
            // Start clears it.
            startNow = true;
            textToUse.enabled = true;
        }
        else if (GameManager.roundEnd)
        {
            StopAllCoroutines();
            textToUse.enabled = false;
        }
        else { return; }
    }

    private void ChangeSprite()
    {
        if (GameManager.roundStart)
        {
            stateTimer += Time.deltaTime;

            // The timer wraps every 0.6 s: up to 0.2 s shows mClosed, from 0.4 s shows mOpen, and
            // in between the last sprite stays.
            if (stateTimer >= 0.6f)
            {
                stateTimer = 0;
            }
            else if (stateTimer <= 0.2f)
            {
                myRend.sprite = mClosed;
            }
            else if (stateTimer >= 0.4f)
            {
                myRend.sprite = mOpen;
            }
        }
    }

    private void LowerBubble()
    {
        float step = speed * Time.deltaTime;
        speechBubble.gameObject.transform.position = Vector3.MoveTowards(speechBubble.transform.position, targetPos.position, step);
    }


}
