using UnityEngine;

public class moveJellyFish : moveGeneric {
    [Range(-90, 90)]
    public float octopusOrientationAngle = -45;
	
	// Late update movefunction is after the update function
	void LateUpdate () {
		// LateUpdate runs after Update, so this overrides any x tilt set there while keeping y and
		// z.
		this.transform.eulerAngles = new Vector3(octopusOrientationAngle, this.transform.eulerAngles.y, this.transform.eulerAngles.z);
	}
}
