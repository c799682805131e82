using UnityEngine;

public class LoadingBarScript : MonoBehaviour {

    // Alarm and FinalTerminal set it while the player hacks.
    public static bool hacking;

    // Update is called once per frame
    void Update () {
        GetComponent<SpriteRenderer>().enabled = hacking;
    }
}
