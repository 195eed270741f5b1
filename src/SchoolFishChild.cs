/*
 * Moves one fish of a school. A repeating one-second check either picks a new random point near
 * the school target or, with a shark within 10 units, starts a two-second flee. While safe, Update
 * drifts the fish toward that point with SmoothDamp; if the target follows the player and the fish
 * is within 2 units, the fish only turns toward it. The shared safe flag stops Update's movement
 * during a flee, and is restored when the flee ends or a later check finds no shark.
 */
using System.Collections.Generic;
using UnityEngine;

public class SchoolFishChild : Fish
{

    [HideInInspector]
	public SchoolFishController _spawner;
    [HideInInspector]
	public Transform _fishTarget;
    [HideInInspector]
	public float _fishSpeed;
    [HideInInspector]
	public Vector3 _schoolSize;
    [HideInInspector]
	public float _rotationSpeed;
    [HideInInspector]
	public Transform sharkPos;
    [HideInInspector]
	public float _fearSpeed;
    Vector3 moveAroundPos;
	Vector3 velocity;
	public bool safe = true;

    void Start()
    {
		// Calls moveAround at once and then every second; the only assignment of moveAroundPos is
		// there.
		InvokeRepeating("moveAround", 0.0f, 1.0f);
    }

	void Update()
    {	
		//Move the fish	
		if(safe)
		{
			if(_fishTarget.GetComponent<SchoolMove>().isFollowingPlayer() && Vector3.Distance(transform.position, _fishTarget.transform.position) < 2)
			{
				transform.LookAt(_fishTarget.transform.position);
			}
			else
			{
				transform.position = Vector3.SmoothDamp(transform.position, moveAroundPos, ref velocity, _fishSpeed);
				myLookTarget(_fishTarget.transform.position);	
			}
		}
	}
		
	void myLookTarget(Vector3 pos)
	{
		// The look point is flattened to the fish's own height, so the fish turns only around the
		// vertical axis.
		transform.LookAt(new Vector3(pos.x, transform.position.y, pos.z));
	}

	void moveAround()
	{
		if(noDanger())
		{
			safe = true;
			moveAroundPos = _fishTarget.transform.position + randomVector();	
		}
	}

	System.Collections.IEnumerator fearTheDanger(Vector3 finish, float time)
 	{
 		float elapsedTime = 0;
		safe = false;
		// Time is summed from per-frame deltaTime, so the flee lasts about the given seconds
		// unless it arrives first.
		while (elapsedTime < time)
		{
			Quaternion lookAt = Quaternion.LookRotation(finish - transform.position);
			transform.rotation = Quaternion.Lerp(transform.rotation, lookAt, Time.smoothDeltaTime * 10f);
			transform.position = Vector3.SmoothDamp(transform.position, finish, ref velocity, _fearSpeed);
			Debug.DrawLine(transform.position, finish, Color.red);
			elapsedTime += Time.deltaTime;
			// Arriving within one unit ends the flee early and makes the fish safe again.
			if(Vector3.Distance(transform.position, finish) < 1)
			{
			 	safe = true;
			 	yield break;
			}
		 	yield return new WaitForEndOfFrame();
		}
		safe = true;

	}

	//returns false if shark is close
	//used to check if it has to move randomly around people
	//or if it has to get away from shark
	private bool noDanger ()
	{
		GameObject shark = CharacterManager.GetClosestByTag("Shark", this.gameObject.transform);
        if (shark == null)
        {
            return true;
        }
		// A one-second check with a shark within 10 units starts a flee unless one still runs.
		if(Vector3.Distance(transform.position, shark.transform.position) < 10)
		{
			if(this.gameObject.activeInHierarchy)
			{
				if(isFollowing)
				{
					transform.parent.GetComponent<SchoolFishController>().turnOnChild();
					UImanager.getGetCloserImg().gameObject.GetComponent<GetCloser>().DisplayGetCloserImg("A Shark is scaring your Fish!", 30);
					UImanager.getSoundManager().GetComponent<SoundManager>().PlaySound(SoundManager.Esounds.lostFish);
				}
				if(safe)
				{
					StartCoroutine(fearTheDanger(getFearDestination(shark.transform), 2));
				}
			}
				
			// This also returns false when the object is inactive, so moveAround keeps the old
			// moveAroundPos.
			return false;
		}
		else
			return true;
	}

	Vector3 getFearDestination(Transform shark)
	{
		// Mirrors the shark through the fish: a fish at (0,0,0) and a shark at (3,0,4) give
		// (-3,0,-4).
		return this.transform.position + this.transform.position - shark.position;
	}

	private Vector3 randomVector ()
    {
		// Each axis is drawn independently, so the offset falls in a box of half-size _schoolSize.
		return new Vector3(Random.Range(-_schoolSize.x, _schoolSize.x), Random.Range(-_schoolSize.y, _schoolSize.y), Random.Range(-_schoolSize.z, _schoolSize.z));
    }
}
