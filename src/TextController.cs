/*
 * Moves the object up and down at speed units per second, between its starting y and that y plus
 * offset.
 */
using UnityEngine;

public class TextController : MonoBehaviour {

    public float offset;
    public float speed;
    private float yStart;
    private float yEnd;
    private bool nazad;

	// Use this for initialization
	void Start () {
        nazad = false;
        yStart = transform.position.y;
        yEnd = yStart + offset;
	}
	
	// Update is called once per frame
	void Update () {
        // Direction flips only once the position passes a bound, so each turn overshoots by up to
        // one frame's step.
        if(transform.position.y<yStart)
        {
            nazad = false;
        }

        if (transform.position.y > yEnd)
        {
            nazad = true;
        }


        if (nazad)
            transform.position = new Vector2(transform.position.x, transform.position.y - speed * Time.deltaTime);
            else
            transform.position = new Vector2(transform.position.x, transform.position.y + speed * Time.deltaTime);
    }
}
