/*
 * Circles the start point on an ellipse in the horizontal plane, with width along x and height
 * along z, one lap per 2π/speed seconds, always facing the centre.
 */
using UnityEngine;

public class patrol : MonoBehaviour {
	private float timeCounter;
	[Range(0,2)]
	public float speed;
	[Range(0,10)]
	public float width;
	[Range(0,10)]
	public float height;
	private Vector3 init;

	// Use this for initialization
	void Start () {
		init = transform.position;
	}

	// Update is called once per frame
	void Update () {
	    timeCounter += Time.deltaTime * speed;

	    var x = Mathf.Cos (timeCounter)*width;
	    var y = 0;
	    var z = Mathf.Sin (timeCounter)*height;

		this.transform.LookAt(init);
	    this.transform.position = new Vector3(x + init.x, y + init.y, z + init.z);        
	}
}
