/*
 * Moves an enemy along a patrol made of smoothed NavMesh2D segments between its waypoints. While
 * the shared static isOnAlert is set, it chases the player instead and kills the player within one
 * unit. isAlertPath remembers which mode path was built for, so the patrol is rebuilt only when
 * the alert ends. Patrol loops, or with retrace set, walks back from the end.
 */
using System.Collections.Generic;
using UnityEngine;
public class EnemyAI : MonoBehaviour
{
    public float speed = 7;
    float playerDieDistance = 1;
    public List<Vector2> waypoints;
    public bool retrace;
    List<Vector2> path;
    Transform player;
    int wayp=0;
    bool retracing;
    public int cash;
    [HideInInspector]
    public static bool isOnAlert;
    bool isAlertPath;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;


            
        path = new List<Vector2>();
        waypointsToPath();



    }
    /// <summary>
    /// Joins the segments between consecutive waypoints into path; fewer than two waypoints leave
    /// it empty.
    /// </summary>
    void waypointsToPath()
    {
        path.Clear();
        for (int i = 1; i < waypoints.Count; i++)
        {
            path.AddRange(NavMesh2D.GetSmoothedPath(waypoints[i - 1], waypoints[i]));
        }
    }
        
    

    // Update is called once per frame
    void FixedUpdate()
    {
        if (isOnAlert != isAlertPath)
        {
            if (isOnAlert)
            {
                path.Clear();
            }
            else
            {
                waypointsToPath();
            }
            isAlertPath = isOnAlert;

        }
        if (isOnAlert)
        {
            if (Vector2.Distance(transform.position, player.position) < playerDieDistance)
            {
                PlayerMovement.Die();
            }
            // The chase path is recomputed every step and starts at the enemy's own position, so
            // the enemy heads for path[1].
            path = NavMesh2D.GetSmoothedPath(transform.position, player.position);
            if (path.Count > 1)
            {
                moveTo(path[1]);
            }
        }
        else
        {
            if (retrace)
            {
                if (retracing)
                {
                    // Within 0.1 units of the target, wayp steps back. At -1 it becomes 1, so the
                    // first point is not visited twice.
                    if (Vector2.Distance(transform.position, path[wayp]) < 0.1
                                     )
                    {
                        wayp -= 1;
                        if (wayp == -1)
                        {
                            wayp += 2;
                            retracing = false;
                        }
                    }
                    moveTo(path[wayp]);
                }
                else
                {
                    if (Vector2.Distance(transform.position, path[wayp]) < 0.1
                                         )
                    {
                        wayp += 1;
                        // Past the end, for example wayp 5 on a 5-point path, wayp drops to 3, so
                        // the walk turns back without repeating the last point.
                        if (wayp == path.Count)
                        {
                            wayp -= 2;
                            retracing = true;
                        }
                    }
                    moveTo(path[wayp]);
                }
            }
            else
            {
                if (Vector2.Distance(transform.position, path[wayp]) < 0.1)
                {
                    wayp = (wayp + 1) % path.Count;
                }
                moveTo(path[wayp]);
            }
        }
    }

    void moveTo(Vector2 dest)
    {
        Vector2 delta = dest - (Vector2)transform.position;
        if (delta.magnitude > 0)
        {
            Quaternion rot = Quaternion.LookRotation((Vector2)transform.position - dest, Vector3.forward);
            rot.x = 0;
            rot.y = 0;

            transform.rotation = Quaternion.Euler(0, 0, rot.eulerAngles.z + 90);

        }
        // MoveTowards caps each step at speed * Time.deltaTime, so a speed of 7 covers 7 units per
        // second without overshooting dest.
        Vector3 a = Vector2.MoveTowards(transform.position, dest, speed * Time.deltaTime);
        a.z = 100;
        transform.position = a;

    }
}
