/*
 * Wanders a NavMesh agent: on each physics step, once the agent is within one unit of its
 * destination, it picks a new random point.
 */
using UnityEngine;

public class FriendlyMove : MonoBehaviour {
    private UnityEngine.NavMeshAgent agent;
	private float radius;
	private bool requireNewDirection;
	private bool timerTriggered;

    // Use this for initialization
    void Start ()
    {
		requireNewDirection = true;
		timerTriggered = false;
        agent = GetComponent<UnityEngine.NavMeshAgent>(); 
		radius = initPrehistoria.parkRadius;
    }
    
    // Update is called once per frame
    void Update ()
    {
    }

    void FixedUpdate ()
    {
      if ((transform.position - agent.destination).magnitude < 1)
      {
         randomWander();
      }
    }

    void randomWander ()
    {
      // Each axis, including y, is uniform in ±parkRadius, so the target lies in a cube centred on
      // the origin.
      agent.destination = new Vector3(Random.Range(-radius, radius), Random.Range(-radius, radius), Random.Range(-radius, radius));
    }

}
