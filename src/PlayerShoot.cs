using UnityEngine;

public class PlayerShoot : MonoBehaviour {

    public GameObject radio;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            
            Vector2 smer = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
            // Ray from the player toward the clicked world point; only the Wall, Enemy and CCTV
            // layers count, so a wall stops the shot first.
            RaycastHit2D hit = Physics2D.Raycast(transform.position, smer, Mathf.Infinity, LayerMask.GetMask("Wall", "Enemy", "CCTV"));
            if(hit.collider!=null)
            {
                // GameManager.active picks the gadget: 1 removes an Enemy-tagged hit, 2 a
                // CameraTarget-tagged one, 3 drops a radio on any hit; each only while its count is
                // above zero.
                if (GameManager.active == 1)
                {
                    Debug.Log(hit.collider.tag);
                    if (hit.collider.tag == "Enemy" && GameManager.desintegrator > 0)
                    {

                        GameManager.desintegrator = GameManager.desintegrator - 1;
                        hit.collider.GetComponent<Enemy>().Die();
                    }

                }
                else if(GameManager.active == 2)
                {
                    if (hit.collider.tag == "CameraTarget" && GameManager.disableCamera > 0)
                    {
                        GameManager.disableCamera = GameManager.disableCamera - 1;
                        // CameraAnimation sits on the target's parent.
                        hit.collider.transform.parent.GetComponent<CameraAnimation>().Die();
                    }
                }
                else if(GameManager.active == 3 && GameManager.radio > 0)
                {
                    GameManager.radio = GameManager.radio - 1;
                    Instantiate(radio);
                }
            }

           
        }

		
	}
}
