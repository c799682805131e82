using UnityEngine;

public class MinimapController : MonoBehaviour {

    // Elevator sets it to the floor's minimap point.
    public static Vector2 center;

    // Use this for initialization
    void Start () {
        center = transform.position;
    }

    // Update is called once per frame
    void Update () {
        transform.position = new Vector3(center.x, center.y, transform.position.z);
    }
}
