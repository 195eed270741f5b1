/*
 * Adds the player's per-frame movement to the distanceTravelled field of the PersistentDataControl
 * on the PersistentUserData object found at start.
 */
using UnityEngine;

/* Script attaché au joueur */
public class Player : Character
{
    public bool haveKey; // Quest 4 seablue
    GameObject persistentUserData;
    Vector3 lastPosition;

    void Start()
    {
        persistentUserData = GameObject.Find("PersistentUserData");
        lastPosition = transform.position;
    }

    void Update()
    {
        if (persistentUserData)
        {
            persistentUserData.GetComponent<PersistentDataControl>().distanceTravelled += Vector3.Distance(transform.position, lastPosition);
        }
        // Updated even when that object is missing, so each frame adds only the movement since the
        // previous frame.
        lastPosition = transform.position;
    }
}
