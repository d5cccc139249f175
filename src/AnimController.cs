/*
 * Drives a mouth-and-mood sprite for this object: any key press during the round toggles the
 * mouth, and ShiftSprite picks a sprite pair from GameManager's mood flags. Later checks overwrite
 * earlier ones, so precedence runs calm, then onFire, then wayBehind, then win, then lose.
 * Update's wrongWord check runs last and overrides them all with flubSet.
 */
using UnityEngine;

public class AnimController : MonoBehaviour
{
    private bool mOpen = false;

    [SerializeField]
    private Sprite calmOpen;
    [SerializeField]
    private Sprite calmClosed;

    [SerializeField]
    private Sprite exciteOpen;
    [SerializeField]
    private Sprite exciteClosed;

    [SerializeField]
    private Sprite sadOpen;
    [SerializeField]
    private Sprite sadClosed;

    [SerializeField]
    private Sprite flubSet;

    [SerializeField]
    private Sprite winFace;
    [SerializeField]
    private Sprite loseFace;

    private SpriteRenderer myRend;

    	// Use this for initialization
	void Start ()
    {
        myRend = gameObject.GetComponent<SpriteRenderer>();
        mOpen = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
        Talk();
        ShiftSprite();

        if(PlayerController.wrongWord)
        {
            myRend.sprite = flubSet;
        }
	}

    private void Talk()
    {
        // The toggle happens once per key-down, so the mouth opens on one keystroke and closes on
        // the next; starting closed, typing four letters ends closed.
        if (GameManager.roundStart && !GameManager.roundEnd && Input.anyKeyDown)
        {
            if(mOpen)
            {
                mOpen = false;
            }
            else
            {
                mOpen = true;
            }

            
        }
    }

    private void ShiftSprite()
    {
        // Calm applies only when neither flag is set; GameManager never sets onFire and wayBehind
        // together, so exactly one pair is chosen.
        if (!GameManager.onFire && !GameManager.wayBehind)
        {
            if (mOpen)
            {
                myRend.sprite = calmOpen;
            }
            else if (!mOpen)
            {
                myRend.sprite = calmClosed;
            }
        }
        if (GameManager.onFire)
        {
            if (mOpen)
            {
                myRend.sprite = exciteOpen;
            }
            else if (!mOpen)
            {
                myRend.sprite = exciteClosed;
            }
        }
        if (GameManager.wayBehind)
        {
            if (mOpen)
            {
                myRend.sprite = sadOpen;
            }
            else if (!mOpen)
            {
                myRend.sprite = sadClosed;
            }
        }
        if (GameManager.gameWin)
        {
            myRend.sprite = winFace;
        }
        if (GameManager.gameLose)
        {
            myRend.sprite = loseFace;
        }
    }

}
