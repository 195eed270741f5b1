using UnityEngine;

public class Shark : Character
{
    [HideInInspector]
	public GameObject sharkTarget;

	void Start() 
	{
        // Assumes the first child of the parent is the shark's target.
        sharkTarget = gameObject.transform.parent.GetComponent<Transform>().GetChild(0).gameObject;
	}
}
