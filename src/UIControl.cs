/*
 * Each frame copies GameManager's three gadget counts into their labels and greys the icon of any
 * gadget whose count is zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIControl : MonoBehaviour {

    public Text puca1;
    public Text puca2;
    public Text puca3;
    public Image pucaImg1;
    public Image pucaImg2;
    public Image pucaImg3;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        puca1.text = GameManager.desintegrator.ToString();
        puca2.text = GameManager.disableCamera.ToString();
        puca3.text = GameManager.radio.ToString();
        // Nothing here sets an icon's color back, so a greyed icon stays grey even if its count
        // later rises above zero.
        if (GameManager.desintegrator == 0)
        {
            pucaImg1.color = Color.grey;
        }
        if (GameManager.disableCamera == 0)
        {
            pucaImg2.color = Color.grey;
        }
        if (GameManager.radio == 0)
        {
            pucaImg3.color = Color.grey;
        }
    }
}
