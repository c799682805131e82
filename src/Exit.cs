using UnityEngine;

public class Exit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        // The win scene loads only after the final terminal has set done.
        if (other.gameObject.tag == "Player" && GameManager.done)
        {
            Application.LoadLevel("WinScene");
        }
    }
}
