using UnityEngine;

public class PlayerMovement : MonoBehaviour {

    public float speed;
    [HideInInspector]
    public float currentSpeed;

    void FixedUpdate()
    {
        // Left Shift sneaks at half speed; Enemy and Boots treat only full speed as heard.
        currentSpeed = Input.GetKey(KeyCode.LeftShift) ? speed / 2 : speed;
        rigidbody2D.velocity = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical")) * currentSpeed;
    }

    public static void Die()
    {
        Application.LoadLevel("FailScene");
    }
}
