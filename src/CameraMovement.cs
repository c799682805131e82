using UnityEngine;

public class CameraMovement : MonoBehaviour {

    Transform player;

    // Use this for initialization
    void Start () {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        // Only x and y follow the player. A fixed z of -200 keeps the camera at a set depth.
        transform.position = new Vector3(player.position.x, player.position.y, -200f);
	}
	
	// Update is called once per frame
	void Update () {
        transform.position = new Vector3(player.position.x, player.position.y, -200f);
    }
}
