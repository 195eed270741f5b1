/*
 * Flies the object in a circle by turning its heading at a constant rate while it moves forward at
 * constant speed.
 */
using UnityEngine;

public class FlockController : MonoBehaviour {

    float parkRadius;
    float flightRadius;
    float moveSpeed;
    float omega;
    Vector3 rot;

    // Use this for initialization
    void Start () {
        moveSpeed = 15f;
        parkRadius = initPrehistoria.parkRadius;
        flightRadius = parkRadius - 10f;
        // Angular speed in degrees per second is v/r: a park radius of 60 gives flightRadius 50
        // and omega 15/50*57.3 ≈ 17.2, about one lap every 21 s. A park radius of 10 or less gives
        // no usable circle.
        omega = moveSpeed / flightRadius * Mathf.Rad2Deg;
    }
	
	// Update is called once per frame
	void Update () {

        Move();
    }

    void Move()
    {
        rot.y = (rot.y + omega * Time.deltaTime) % 360;
        transform.rotation = Quaternion.Euler(rot);
        transform.position += transform.forward * Time.deltaTime * moveSpeed;
    }
}
