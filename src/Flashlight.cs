using UnityEngine;

public class Flashlight : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        // Touching the player or the player's own light starts the alarm at once.
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "PlayerFlashlight")
        {
            Alarm.Activate();
        }
    }
}
