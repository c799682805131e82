/*
 * Loads the LevelSelect scene when Back is called.
 */
using UnityEngine;

public class TutBack : MonoBehaviour {

	public void Back()
    {
        Application.LoadLevel("LevelSelect");
    }
}
