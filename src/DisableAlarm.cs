using UnityEngine;

public class DisableAlarm : MonoBehaviour
{

    public Transform player;
    public float distance;
    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Holding E within distance switches the alarm off at once, with no hack time.
        if (Input.GetKey(KeyCode.E) && Vector2.Distance(transform.position, player.transform.position) <= distance)
        {
            Alarm.Deactivate();
        }
    }
}
