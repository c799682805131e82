/*
 * Places itself at the Player-tagged object's position on start, then times its life: after
 * activateAlarm seconds it calls Alarm.Activate each frame, and after disapearTime it calls
 * Alarm.Deactivate and destroys itself.
 */
using UnityEngine;

public class RadioController : MonoBehaviour {
    private float time;
    private Transform player;
    public float disapearTime;
    public float activateAlarm;

    // Use this for initialization
    void Start () {

        

        // If either time is left at zero, both reset together, to 4 and 2 seconds.
        if (disapearTime == 0 || activateAlarm == 0)
        {
            disapearTime = 4.0f;
            activateAlarm = 2.0f;
        }


        player = GameObject.FindGameObjectWithTag("Player").transform;
        time = 0;
        this.transform.position = player.position;

    }
	
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;
        if(time > disapearTime)
        {
            Alarm.Deactivate();
            Destroy(this.gameObject);
        }
        else
        {
            if(time>activateAlarm)
            {
                Alarm.Activate();
            }
        }
	}
}
