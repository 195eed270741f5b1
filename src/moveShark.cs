/*
 * Each frame, turns the shark toward its parent's first child and moves it there at the speed on
 * its Shark component. It then sets the Bite animator flag when the player or the closest school
 * fish is within 10 units.
 */
using UnityEngine;

public class moveShark : MonoBehaviour
{

    GameObject target;
    Vector3 velocity;
    Animator anim;


    // Use this for initialization
    void Start()
    {
        target = transform.parent.GetChild(0).gameObject;
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        behavior();
    }

    void behavior()
    {
        getTarget();
        playAnimation();
    }

    void getTarget()
    {
        transform.LookAt(target.transform.position);
        // Limiting the step to deltaTime times speed keeps the motion frame-rate independent and
        // never carries it past the target.
        transform.position = Vector3.MoveTowards(transform.position, target.transform.position, Time.deltaTime * GetComponent<Shark>().moveSpeed);
    }


    void playAnimation()
    {
        bool isChummed = false;
        bool isPlayerNearShark = false;

        GameObject closestSchoolfish = CharacterManager.GetClosestSchoolFish(transform);
        GameObject player = CharacterManager.GetPlayer();
        if (Vector3.Distance(player.transform.position, transform.position) <= 10)
        {
            isPlayerNearShark = true;
        }
        else
        {
            isPlayerNearShark = false;
        }

        // If no school fish is found, isChummed stays false and only the player's distance
        // decides.
        if (closestSchoolfish != null)
        {
            if (Vector3.Distance(closestSchoolfish.transform.position, transform.position) <= 10)
            {
                isChummed = true;
            }
            else
            {
                isChummed = false;
            }
        }

        if (isChummed || isPlayerNearShark)
        {
            anim.SetBool("Bite", true);
        }
        else
        {
            anim.SetBool("Bite", false);
        }
    }
}
