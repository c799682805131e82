using UnityEngine;

public class DoorScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The light starts off and turns on at the first player contact. This class never turns it
        // off again.
        gameObject.GetComponentInChildren<Light>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            gameObject.GetComponentInChildren<Light>().enabled = true;
        }
    }
}
