using UnityEngine;

/* Script attaché au joueur */
public class Player : Character
{
    public bool haveKey; // Quest 4 seablue
    GameObject Distance;
    Vector3 lastPosition;

    void Start()
    {
        // This stays null when the scene has no object named PersistentUserData.
        Distance = GameObject.Find("PersistentUserData");
        lastPosition = transform.position;
    }

    void Update()
    {
        if (Distance)
        {
            Distance.GetComponent<PersistentDataControl>().distanceTravelled += Vector3.Distance(transform.position, lastPosition);
        }
        lastPosition = transform.position;
    }
}
