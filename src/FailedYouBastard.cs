/*
 * Retry and menu buttons. Again loads Level1 and Back loads MainMenu, each first destroying every
 * object without a GameManager component.
 */
using UnityEngine;

public class FailedYouBastard : MonoBehaviour {

    public void Again()
    {
        foreach (GameObject go in FindObjectsOfType<GameObject>())
        {
            if (go.GetComponent<GameManager>() == null)
            {
                Destroy(go);
            }
        }
        Application.LoadLevel("Level1");
    }

    public void Back()
    {
        foreach (GameObject go in FindObjectsOfType<GameObject>())
        {
            if (go.GetComponent<GameManager>() == null)
            {
                Destroy(go);
            }
        }
        Application.LoadLevel("MainMenu");
    }
}
