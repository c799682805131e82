using UnityEngine;
using UnityEngine.UI;

public class WinScreen : MonoBehaviour {

    public Text winPoruka;
    public Text winMoney;

    // Use this for initialization
    void Start()
    {
        // Paid in Start, so 300 is added each time this screen loads.
        GameManager.cash += 300;
    }
    
    // Update is called once per frame
    void Update () {
        winPoruka.text = "You completed the level in " + GameManager.time.ToString("0.00") + " seconds!";
        // Written as text; keep it equal to the amount added in Start.
        winMoney.text = "Here is your reward: $" + "300";
    }

    //Next metoda, unistava sve sto mozda ostane od trenutnog levela i ode u Level3
    public void Next()
    {
        foreach (GameObject go in FindObjectsOfType<GameObject>())
        {
            if (go.GetComponent<GameManager>() == null)
                Destroy(go);
        }

        Application.LoadLevel("Level3");

    }

}
