using UnityEngine;

/// <summary>
/// Quits the app on Escape or a left mouse click.
/// </summary>
public class Credits : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        else if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            Application.Quit();
        }
    }
}
