/*
 * Drives an enemy's animator, raises the alarm when the player is heard, and plays a death
 * animation before the enemy is removed.
 */
using System.Collections.Generic;
using UnityEngine;

public class Enemy : MonoBehaviour {

    Animator anim;


    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (rigidbody2D.velocity.x == 0 && rigidbody2D.velocity.y == 0)
        {
            anim.SetTrigger("EnemyMove");
        }
        else
        {
            anim.SetTrigger("EnemyIdle");
        }
        PlayerMovement playerScript = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMovement>();
        // The hearing radius is GameManager.volume times 5 at full speed and 0 otherwise. With
        // volume 1, a path to the player shorter than 5 units calls Alarm.Activate, while a slowed
        // player is never heard.
        if (PathDistance(NavMesh2D.GetPath(transform.position, playerScript.transform.position)) < GameManager.volume * 5 * (playerScript.speed == playerScript.currentSpeed ? 1 : 0))
        {
            Alarm.Activate();
        }
    }

    float PathDistance(List<Vector2> path)
    {
        float result = 0;
        for (int i = 1; i < path.Count; ++i)
        {
            result += Vector2.Distance(path[i - 1], path[i]);
        }
        return result;
    }

    public void Die() {
        rigidbody2D.velocity = Vector2.zero;
        anim.SetTrigger("DieTrig");
        // Destruction waits 0.5 seconds so DieTrig can play.
        Invoke("Distroj", 0.5f);
    }

    void Distroj() {
        Destroy(this.gameObject);
    }
}
