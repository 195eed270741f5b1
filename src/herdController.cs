/*
 * Holds the walk and run speeds that its child herd animals read, and gathers EnemyDino objects at
 * start.
 */
using UnityEngine;

public class herdController : MonoBehaviour {

    public float herdWalkSpeed;
    public float herdRunSpeed;
    private GameObject[] enemies;

	// Use this for initialization
	void Start () {
        enemies = GameObject.FindGameObjectsWithTag("EnemyDino");

    }
}
