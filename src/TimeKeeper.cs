/*
 * Shows a four-step clock sprite from GameManager.stateTimer during the round. Each 30 s quarter
 * of the 120 s round has its own sprite (45 s shows t3Q, for example), and round end forces
 * tEmpty.
 */
using UnityEngine;

public class TimeKeeper : MonoBehaviour
{
    private SpriteRenderer myRend;
    private float theTime;
    [SerializeField]
    private Sprite tFull;
    [SerializeField]
    private Sprite t3Q;
    [SerializeField]
    private Sprite tHalf;
    [SerializeField]
    private Sprite t1Q;
    [SerializeField]
    private Sprite tEmpty;


    // Use this for initialization
    void Start ()
    {
        myRend = gameObject.GetComponent<SpriteRenderer>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        theTime = GameManager.stateTimer;
        if (GameManager.roundStart)
        {
            KeepTime();
        }
	}

    private void KeepTime()
    {
        // The ranges end at whole seconds (29, 59, 89, 119), so in a fractional gap such as 29.5 s
        // the previous sprite stays.
        if (theTime >= 0.0f && theTime <= 29.0f)
        {
            myRend.sprite = tFull;
        }
        else if (theTime >= 30 && theTime <= 59.0f)
        {
            myRend.sprite = t3Q;
        }

        if (theTime >= 60.0f && theTime <= 89.0f)
        {
            myRend.sprite = tHalf;
        }
        if (theTime >= 90.0f && theTime <= 119.0f)
        {
            myRend.sprite = t1Q;
        }

        if (GameManager.roundEnd)
        {
            myRend.sprite = tEmpty;
        }

    }

}
