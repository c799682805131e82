/*
 * While the player touches the terminal and holds E, it sets GameManager.done, which Exit checks.
 * It also shows the SpeachBubble sprite and flags hacking for the loading bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinalTerminal : MonoBehaviour {

    bool passEnter;
    public Canvas canvas;
    public InputField text;
    // Use this for initialization
    void Start () {
	
	}

    void OnCollisionStay2D(Collision2D other)
    {
        if (other.collider.gameObject.tag == "Player" && Input.GetKey(KeyCode.E))
        {
            LoadingBarScript.hacking = true;
            GameManager.done = true;
            transform.FindChild("SpeachBubble").GetComponent<SpriteRenderer>().enabled = true;            
        }
    }

    // Update is called once per frame
    void Update () {
	
	}


}
