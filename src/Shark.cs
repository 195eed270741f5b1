/*
 * Stores its parent's first child as sharkTarget when the scene starts.
 */
using UnityEngine;

public class Shark : Character
{
    [HideInInspector]
	public GameObject sharkTarget;

	void Start() 
	{
        sharkTarget = transform.parent.GetChild(0).gameObject;
	}
}
