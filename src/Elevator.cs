/*
 * Lights a child light while the player stands in the lift's trigger and moves the player between
 * floors on key presses.
 */
using UnityEngine;

public class Elevator : MonoBehaviour {

    public int level;
    // Use this for initialization
    void Start () {
        gameObject.GetComponentInChildren<Light>().enabled = false;
    }

    // Update is called once per frame
    void Update () {
	
	}
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            gameObject.GetComponentInChildren<Light>().enabled = true;
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player" )
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                // E goes to floor level + 1 and R to level - 1, so GameManager.coords and
                // minimapCoords need entries at both neighbouring indices. The player is placed at
                // z 100, the same z that EnemyAI gives enemies, and the minimap is recentred on
                // the new floor.
                Vector3 target = GameManager.coords[level + 1];
                target.z = 100;
                other.gameObject.transform.position = target;
                MinimapController.center = GameManager.minimapCoords[level+1];
            }
            if (Input.GetKeyDown(KeyCode.R))
            {
                Vector3 target = GameManager.coords[level - 1];
                target.z = 100;
                other.gameObject.transform.position = target;
                MinimapController.center = GameManager.minimapCoords[level - 1];
            }
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            gameObject.GetComponentInChildren<Light>().enabled = false;
        }
    }
}
