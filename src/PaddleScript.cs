using UnityEngine;

/// <summary>
/// Pushes a spawned reaction upward once.
/// </summary>
public class PaddleScript : MonoBehaviour
{
    private Rigidbody2D myRigidbody;

	// Use this for initialization
	void Start ()
    {
        myRigidbody = gameObject.GetComponent<Rigidbody2D>();
        myRigidbody.AddForce(Vector2.up * 5, ForceMode2D.Impulse);

        // Destroys only this script after one second; the object and its motion stay.
        Destroy(this, 1f);
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
