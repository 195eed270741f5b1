/*
 * Wanders a pufferfish at height 1. Within one unit of its destination, it adds a random step to
 * it, then turns and moves toward it at _moveSpeed.
 */
using UnityEngine;

public class pufferMove : MonoBehaviour {

	public float _rangeMove;
	public float _moveSpeed;
	Vector3 destination;

	void Start () {
		transform.position = new Vector3(transform.position.x, 1, transform.position.z);
		destination = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(Vector3.Distance(transform.position, destination) < 1)
		{
			//pick new destination
			var _dir = new Vector3(Mathf.Cos(Random.Range(-135, 135) * Mathf.Deg2Rad), 0, Mathf.Sin(Random.Range(-135, 135) * Mathf.Deg2Rad));
			var _range = Random.Range(0, _rangeMove);
			// The step is added to the old destination, not the current position.
			destination = destination + _dir * _range;
			Debug.DrawLine(transform.position, destination, Color.red, 5f);
		}
		movePuffer();
	}

	void movePuffer()
	{
		Quaternion lookAt = Quaternion.LookRotation(destination - transform.position );
		transform.rotation = Quaternion.Lerp(transform.rotation, lookAt, Time.smoothDeltaTime * 5f);
		transform.position = Vector3.MoveTowards(transform.position, destination, Time.deltaTime * _moveSpeed);
	}

	private Vector3 randomVector ()
    {
		return new Vector3(Random.Range(-_rangeMove, _rangeMove), 0, Random.Range(-_rangeMove, _rangeMove));
    }

	/// <summary>
	/// While inside a manualFence trigger, the destination is reset to a point up to 20 units on x
	/// and z from the closest player, at the player's height.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if(other.tag == "manualFence")
		{
			GameObject player = CharacterManager.GetClosestPlayer(this.gameObject.transform);
			destination = player.transform.position + new Vector3(Random.Range(-20.0f, 20.0f), 0, Random.Range(-20.0f, 20.0f));
		}
	}
}
