/*
 * Sweeps the object's z rotation back and forth between rotStart and rotEnd by speed degrees per
 * physics step. It pauses waitingTime seconds at each end, and Die removes the object.
 */
using UnityEngine;

public class CameraAnimation : MonoBehaviour {

    public float waitingTime;
    public float speed;
    public float rotStart;
    public float rotEnd;
    public bool kontra;
    bool cekaj;
    float time;
    bool vrati;

    // Use this for initialization
    void Start()
    {
        time = 0;
        // Divided once in Start, so an inspector speed of 5 becomes 1 degree per FixedUpdate.
        speed = speed / 5f;
        vrati = false;
        cekaj = false;
        transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, rotStart);
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (cekaj) {
            time += Time.deltaTime;
            if (time < waitingTime)
            {
                return;
            }
            else
            {
                cekaj = false;
                time = 0f;
            }
        }
        // Each end check leaves a margin of one step plus 0.1 degrees, compared against
        // eulerAngles.z in the 0 to 360 range. With rotEnd 90 and speed 1, passing 88.9 reverses
        // the sweep and starts the pause.
        if ( transform.rotation.eulerAngles.z > rotEnd - speed - 0.1f) {
            vrati = true;
            cekaj = true;
        }
        else if (transform.rotation.eulerAngles.z < rotStart + speed + 0.1f)
        {
            cekaj = true;
            vrati = false;
        }
        if (vrati)
        {
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z - speed);
        }
        else {
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z + speed);
        }
    }

    public void Die()
    {
        Destroy(this.gameObject);
    }
}
