using UnityEngine;

public class BackgroundMusic : MonoBehaviour {

    public AudioClip muzika;

	// Use this for initialization
	void Start () {
        // Plays the assigned clip once, when the scene starts.
        audio.clip = muzika;
        audio.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
