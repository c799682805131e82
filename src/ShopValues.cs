using UnityEngine;
using UnityEngine.UI;

public class ShopValues : MonoBehaviour {

    public Text currentMoney;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Rewritten every frame, so cash changes show without a refresh call.
        currentMoney.text = "$" + GameManager.cash.ToString();
	}
}
