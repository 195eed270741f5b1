using UnityEngine;

/* Script attaché au joueur */
public class Player : Character
{
    public bool haveKey; // Quest 4 seablue
    GameObject Distance;

    void Start()
    {
        // This stays null when the scene has no object named PersistentUserData.
        Distance = GameObject.Find("PersistentUserData");
    }

    void Update()
    {

    }
}
