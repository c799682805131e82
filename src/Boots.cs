using UnityEngine;

public class Boots : MonoBehaviour {
    bool playerMoving;
    float noise;
    PlayerMovement player;

    // Use this for initialization
    void Start () {
        noise = GameManager.boots;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMovement>();
    }

    // Update is called once per frame
    void Update () {

    }

    void FixedUpdate()
    {
        // Any non-zero velocity counts as moving. Play starts the clip only when it is not already
        // playing, and the volume is muted unless walking at full speed.
        if ( player.rigidbody2D.velocity.x != 0 || player.rigidbody2D.velocity.y != 0 ) {
            if (player.currentSpeed == player.speed)
            {
                audio.volume = GameManager.volume;
            }
            else
            {
                audio.volume = 0;
            }

            if (!audio.isPlaying)
            {
                audio.Play();
            }
        }
    }
}
