/*
 * Raises curtains from IntroScript's flags. This object rises at 5 units per second while
 * CurtainsUp holds, and each side curtain rises at 10 units per second once its flag is set.
 */
using UnityEngine;

public class CurtainScript : MonoBehaviour
{
    private float stateTimer;

    [SerializeField]
    private GameObject lCurtain;
    [SerializeField]
    private GameObject rCurtain;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		if (IntroScript.CurtainsUp)
        {
            gameObject.transform.Translate(Vector3.up * Time.deltaTime * 5);
            stateTimer += Time.deltaTime;

            // Two seconds after CurtainsUp, tutStart is set to begin the tutorial text, and the
            // timer restarts.
            if (stateTimer >= 2f)
            {
                IntroScript.tutStart = true;
                stateTimer = 0.0f;
            }
        }

        if (IntroScript.lCurtainRaise)
        {
            lCurtain.gameObject.transform.Translate(Vector3.up * Time.deltaTime * 10);
        }

        if (IntroScript.rCurtainRaise)
        {
            rCurtain.gameObject.transform.Translate(Vector3.up * Time.deltaTime * 10);
        }
	}
}
