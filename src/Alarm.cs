/*
 * Plays the alarm clip and the Flash child's animation while the static pusti flag is set.
 * Activate and Deactivate change that flag together with EnemyAI.isOnAlert, so any script can
 * start or end the enemies' alert. A player holding E in the trigger drains hp to switch it off,
 * and leaving the trigger hides the alarm and schedules Acctivate to show it after 50 seconds.
 */
using UnityEngine;

public class Alarm : MonoBehaviour {

    public AudioClip muzika1;
    [HideInInspector]
	public static bool pusti;
    Animator anim;

    float hp = 200;

    // Use this for initialization
    void Start () {
        pusti = false;
        audio.clip = muzika1;
        audio.Stop();
        audio.volume = 1f;
        anim = transform.FindChild("Flash").GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update () {
        // Comparing the flag with playback means Play and Stop run only when the state changes,
        // not on every frame.
        if ( pusti && !audio.isPlaying  ) {
            audio.Play();
            anim.SetBool("isActivated", true);
        }

        if (!pusti && audio.isPlaying)
        {
            audio.Stop();
            anim.SetBool("isActivated", false);
        }
	}

    public static void Activate() {
        pusti = true;
        EnemyAI.isOnAlert = true;
    }

    public static void Deactivate() {
        pusti = false;
        EnemyAI.isOnAlert = false;
    }

    void OnTriggerStay2D(Collider2D other) {
        if (other.gameObject.tag == "Player" && Input.GetKey(KeyCode.E)) {
            LoadingBarScript.hacking = true;
            hp -= 5;
            if (hp <= 0) {
                hp = 200;
                Deactivate();
                LoadingBarScript.hacking = false;
            }
        }
    }

    void OnTriggerExit2D(Collider2D other) {
        hp = 200;
        if (other.gameObject.tag == "Player") {
            LoadingBarScript.hacking = false;
            this.gameObject.SetActive(false);
            Invoke("Acctivate", 50f);
        }
    }

    void Acctivate() {
        this.gameObject.SetActive(true);
    }
}
