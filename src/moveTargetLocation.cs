using UnityEngine;

/// <summary>
/// Cycles through four points on the park radius, advancing only when a "Dino" sibling is within 6
/// units. Each advance then waits 2 or 3 seconds.
/// </summary>
public class moveTargetLocation : MonoBehaviour {
	private float parkRadius;
	private float speed = 10f;
	private Vector3 toDestination;
	private bool needNewDestination;

	private Vector3 pos0;
	private Vector3 pos1;
	private Vector3 pos2;
	private Vector3 pos3;

	// Use this for initialization
	void Start () {
        parkRadius = initPrehistoria.parkRadius;
        needNewDestination = true;
		// The cycle runs pos0 (0,0,r) → pos1 (-r,0,0) → pos2 (0,0,-r) → pos3 (r,0,0) → pos0.
		toDestination = pos0 = new Vector3(0, 0,  parkRadius);
		pos1 = new Vector3( -parkRadius, 0, 0);
		pos2 = new Vector3(0, 0, -parkRadius);
		pos3 = new Vector3(parkRadius, 0, 0);
	}

	// Update is called once per frame
	void Update () {
		if (needNewDestination && herdMemberClose ()) {
            setNewDestination ();
		}

        transform.position = Vector3.MoveTowards (transform.position, toDestination, Time.deltaTime * speed);
	}

    // if dad chose a new destination and is near to dino, continue move
	public void setNewDestination() {
		// After a fence contact, toDestination is the player's position. That matches none of the
		// four points, so no branch changes it.
		if (toDestination == pos0) {
			toDestination = pos1;
		} else if (toDestination == pos1) {
			toDestination = pos2;
		} else if (toDestination == pos2) {
			toDestination = pos3;
		} else if (toDestination == pos3) {
			toDestination = pos0;
		}
		needNewDestination = false;
		StartCoroutine ("defaultTimer");
	}

	// if dad touch the fence, his go to the player
	void OnTriggerStay(Collider other){
		if (other.tag == "Fence") {
			GameObject player = GameObject.FindWithTag ("Player");
			toDestination = player.transform.position;
		}
	}

	// set the next move at random time
	System.Collections.IEnumerator defaultTimer()
	{
		// The integer overload excludes the maximum, so the wait is 2 or 3 seconds.
		yield return new WaitForSeconds (Random.Range (2, 4));
		needNewDestination = true;
	}

    // compute the closest herd member for set continue to move
    private bool herdMemberClose()
    {
        float closestSqrDistance = Mathf.Infinity;
        var dadPos = transform.position;
        // Walks the children of the parent, including this object if it is tagged "Dino". It
        // requires a parent.
        foreach (Transform member in transform.parent)
        {
            if (member.tag.Equals("Dino"))
            {
                Vector3 diff = member.position - dadPos;
                float currentDist = diff.sqrMagnitude;
                if (currentDist < closestSqrDistance)
                {
                    closestSqrDistance = currentDist;
                }
            }
        }

        // Squared distances are compared, so the 6-unit radius becomes 36.
        if (closestSqrDistance < 6 * 6)
        { // the radius of detection is 6 - squared		
            return true;
        }
        return false;
    }
}
