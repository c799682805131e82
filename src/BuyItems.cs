/*
 * Shop button handlers. Each buy method spends a fixed price from GameManager.cash on one upgrade,
 * and only when the cash covers it, so cash never goes below zero here.
 */
using UnityEngine;

public class BuyItems : MonoBehaviour {

    public void buy1() {
        if (GameManager.cash >= 100)
        {
            GameManager.desintegrator += 1;
            GameManager.cash -= 100;
        }
    }

    public void buy2()
    {
        if (GameManager.cash >= 125)
        {
            GameManager.disableCamera += 1;
            GameManager.cash -= 125;
        }
    }

    public void buy3()
    {
        if (GameManager.cash >= 75)
        {
            GameManager.radio += 1;
            GameManager.cash -= 75;
        }
    }

    public void buy4()
    {
        if (GameManager.cash >= 150)
        {
            GameManager.boots += 0.3f;
            GameManager.cash -= 150;
        }
    }

    public void buy5()
    {
        if (GameManager.cash >= 225)
        {
            GameManager.koef += 0.2f;
            GameManager.cash -= 225;
        }
    }

    public void back()
    {
        // Destroys every object that has no GameManager component before LevelSelect loads,
        // leaving GameManager objects untouched.
        foreach (GameObject go in FindObjectsOfType<GameObject>()) {
            if (go.GetComponent<GameManager>() == null)
            {
                Destroy(go);
            }
        }
        Application.LoadLevel("LevelSelect");
    }
}
