/*
 * During an active round, spawns a pair of prefabs at paddle positions from time to time, choosing
 * the colors from GameManager's mood flags. Start looks up four scene objects named Paddle1 to
 * Paddle4 by name, so they must exist, and the list order fixes the indices used below.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudienceScript : MonoBehaviour
{

    [SerializeField]
    private GameObject redM;
    [SerializeField]
    private GameObject blueM;

    [SerializeField]
    private GameObject redF;
    [SerializeField]
    private GameObject blueF;

    private float stateTimer;
    public List<Transform> paddles = new List<Transform>();

	// Use this for initialization
	void Start ()
    {
        paddles.Add(GameObject.Find("Paddle1").GetComponent<Transform>());
        paddles.Add(GameObject.Find("Paddle2").GetComponent<Transform>());
        paddles.Add(GameObject.Find("Paddle3").GetComponent<Transform>());
        paddles.Add(GameObject.Find("Paddle4").GetComponent<Transform>());
    }

    // Update is called once per frame
    void Update ()
    {
        if (GameManager.roundStart && !GameManager.roundEnd)
        {
            ShowFavor();
        }
	}

    private void ShowFavor()
    {
        stateTimer += Time.deltaTime;

        // The threshold is redrawn each frame between 1 and 75 s, so a spawn happens at a random
        // moment; once 10 s have passed, for example, each frame has about a 9/74 chance.
        if (stateTimer >= Random.Range(1.0f, 75f))
        {
            if (GameManager.wayBehind)
            {
                // Integer Random.Range excludes the maximum, so (3, 4) always picks Paddle4 and
                // (0, 2) picks Paddle1 or Paddle2.
                Instantiate(redF, paddles[Random.Range(3, 4)].transform.position, Quaternion.identity);
                Instantiate(redM, paddles[Random.Range(0, 2)].transform.position, Quaternion.identity);
                stateTimer = 0.0f;
            }
            else if (GameManager.onFire)
            {
                Instantiate(blueF, paddles[Random.Range(3, 4)].transform.position, Quaternion.identity);
                Instantiate(blueM, paddles[Random.Range(0, 2)].transform.position, Quaternion.identity);
                stateTimer = 0.0f;
            }
            else
            {
                Instantiate(redF, paddles[Random.Range(3, 4)].transform.position, Quaternion.identity);
                Instantiate(blueM, paddles[Random.Range(0, 2)].transform.position, Quaternion.identity);
                stateTimer = 0.0f;
            }
        }
    }
}
