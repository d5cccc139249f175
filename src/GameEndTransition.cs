/*
 * Closes a curtain over the stage once the game is decided, then reloads scene index 1. A loss
 * moves the left curtain toward targetPosL and a win moves the right one toward targetPosR, each
 * at speed units per second.
 */
using UnityEngine;

public class GameEndTransition : MonoBehaviour
{
    [SerializeField]
    private GameObject lCurtain;
    [SerializeField]
    private GameObject rCurtain;

    [SerializeField]
    private Transform targetPosL;
    [SerializeField]
    private Transform targetPosR;

    public float speed;

    private float stateTimer;

	// Use this for initialization
	void Start ()
    {
        speed = 3f;
    }
	
	// Update is called once per frame
	void Update ()
    {
        CurtainAnim();
	}

    private void CurtainAnim()
    {
        float step = speed * Time.deltaTime;

        if (GameManager.gameLose)
        {
            lCurtain.gameObject.transform.position = Vector3.MoveTowards(lCurtain.transform.position, targetPosL.position, step);
            stateTimer += Time.deltaTime;

            // stateTimer accumulates only while a result flag is set, so the scene loads 10 s
            // after gameWin or gameLose becomes true.
            if (stateTimer >= 10.0f)
            {
                Application.LoadLevel(1);
            }
        }

        if (GameManager.gameWin)
        {
            rCurtain.gameObject.transform.position = Vector3.MoveTowards(rCurtain.transform.position, targetPosR.position, step);
            stateTimer += Time.deltaTime;

            if (stateTimer >= 10.0f)
            {
                Application.LoadLevel(1);
            }
        }
    }
}
