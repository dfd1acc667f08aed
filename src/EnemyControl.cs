/*
 * Drives an enemy that patrols back and forth along waypoints taken from its own children, and
 * chases the player once a masked raycast toward the player first hits the player within 100
 * units. Each frame Update measures the distance and casts the ray, then stops if the saved
 * "enemy" flag is 1. Otherwise it resets both positions on contact, chases, or patrols. A chase
 * drops the patrol heading, so the enemy re-aims at its current waypoint when it goes back to
 * patrolling.
 */
using UnityEngine;

public class EnemyControl : MonoBehaviour
{
    private GameObject[] patternDots;
    private bool lastDot;
    private Vector3 dotsDirection;
    private int dotsCounter;
    private RaycastHit2D ray;
    private float enemyDistance;
    private bool control = true;
    public LayerMask layerMask;
    public GameObject chr;

    private void Start()
    {
        chr = GameObject.FindGameObjectWithTag("Player");
        // GetChild(0) is read on every pass because SetParent moves that child out, so the next
        // one shifts to index 0; the length is fixed first, so each child is moved once and the
        // waypoints stay put while the enemy walks.
        patternDots = new GameObject[transform.childCount];
        for (int i = 0; i < patternDots.Length; i++)
        {
            patternDots[i] = transform.GetChild(0).gameObject;
            patternDots[i].transform.SetParent(transform.parent);
        }
    }

    private void Update()
    {
        DidSee();
        if (PlayerPrefs.GetInt("enemy") == 1)
        {
            return;
        }
        // Closer than 22 units to an active player, both are sent back to fixed starting spots.
        if (enemyDistance < 22 && chr.active)
        {
            transform.position = new Vector3(-2948f, -1080.6f, 0);
            chr.transform.position = new Vector3(-3512f, -1081.385f,0);
        }
        if (ray.collider != null && ray.collider.tag == "Player" && enemyDistance < 100)
        {
            RunToPlayer();
        }
        else
        {
            MovePattern();
            control = true;
        }
    }

    private void DidSee()
    {
        Vector3 distanceToPlayer = chr.transform.position - transform.position;
        enemyDistance = Vector3.Distance(chr.transform.position, transform.position);
        ray = Physics2D.Raycast(transform.position, distanceToPlayer, 1000, layerMask);
        Debug.DrawLine(transform.position, ray.point, Color.magenta);
    }

    private void RunToPlayer()
    {
        Vector3 direction = (chr.transform.position - transform.position).normalized;
        if (Vector3.Distance(chr.transform.position, transform.position) > .5f)
        {
            transform.position += direction * Time.deltaTime * 40;
        }
    }

    private void MovePattern()
    {
        // The heading is fixed once per waypoint, so the enemy moves in a straight line at 20
        // units per second until it is within 0.5 of the waypoint.
        if (control)
        {
            dotsDirection = (patternDots[dotsCounter].transform.position - transform.position).normalized;
            control = false;
        }
        float distanceOfDots = Vector3.Distance(transform.position, patternDots[dotsCounter].transform.position);
        transform.position += dotsDirection * Time.deltaTime * 20;
        if (distanceOfDots < .5f)
        {
            // Ping-pong through the waypoints: with three, the index runs 0, 1, 2, then lastDot
            // flips and it runs 1, 0, where it flips back.
            if (dotsCounter == patternDots.Length - 1)
            {
                lastDot = true;
            }
            if (dotsCounter == 0)
            {
                lastDot = false;
            }
            if (lastDot)
            {
                dotsCounter--;
            }
            else
            {
                dotsCounter++;
            }
            control = true;
        }
    }
}
