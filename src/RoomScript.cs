/*
 * Keeps the room's first child Light off until a Player-tagged collider enters this trigger, and
 * turns it off again when that collider leaves.
 */
using UnityEngine;

public class RoomScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        gameObject.GetComponentInChildren<Light>().enabled = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag=="Player")
        {
            gameObject.GetComponentInChildren<Light>().enabled = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            gameObject.GetComponentInChildren<Light>().enabled = false;
        }
    }
}
