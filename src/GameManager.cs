using UnityEngine;

public class GameManager : MonoBehaviour {

    // Static, so that the state carries from scene to scene.
    public static int cash;
    public static int desintegrator;
    public static int disableCamera;
    public static int radio;
    public static float boots;
    public static float koef;
    // Footstep loudness; Enemy hears within volume*5.
    public static float volume = 1;
    public static float time;
    public static bool done;
    // Gadget in hand: 1 desintegrator, 2 camera disabler, 3 radio.
    public static int active = 1;
    // Player and minimap camera points, indexed by floor; Elevator reads them.
    public static Vector2[] coords;
    public static Vector2[] minimapCoords;

    public Vector2[] floorCoords;
    public Vector2[] floorMinimapCoords;

    // Use this for initialization
    void Start () {
        time = 0;
        done = false;
        coords = floorCoords;
        minimapCoords = floorMinimapCoords;
    }

    // Update is called once per frame
    void Update () {
        time += Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            active = 1;
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            active = 2;
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            active = 3;
        }
    }
}
