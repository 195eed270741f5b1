/*
 * Moves this animal toward a random point inside the park square and picks a new point whenever it
 * comes within 3 units. When a player or enemy dinosaur enters its trigger, it stops and plays an
 * attack. A 5 second coroutine blocks repeat attacks, and a second coroutine restores walking
 * speed once the current animation state's length has passed.
 */
using UnityEngine;
using System.Collections;

public class BrontosaurusChild : MonoBehaviour {

    bool attackOnCooldown;
    GameObject child;

    private int attackHash;
    private int walk = 2;
    private int stop;
    private Animator animator;
    /// <summary>
    /// Read once, when the component is created, so later changes to the static park radius do not
    /// reach this animal.
    /// </summary>
    private float parkRadius = initPrehistoria.parkRadius;
    private Vector3 targetDestination;
    private float moveSpeed;

    // Use this for initialization
    void Start() {
        attackHash = Animator.StringToHash("Attack");
        animator = GetComponentInChildren<Animator>();
        moveSpeed = 1.3f;
        randomWander();
    }

    void FixedUpdate()
    {
        if ((transform.position - targetDestination).magnitude < 3)
        {
            randomWander();
        }

        Quaternion lookRotation = Quaternion.LookRotation(targetDestination - transform.position);
        transform.rotation = Quaternion.Lerp(transform.rotation, lookRotation, Time.deltaTime * 5);
        transform.position += transform.forward * Time.deltaTime * moveSpeed;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" || other.tag == "EnemyDino")
        {
            if (!attackOnCooldown)
                Attack();
        }
    }

    void Attack()
    {
        // stop is never assigned, so this sets the speed to zero for the length of the attack.
        moveSpeed = stop;
        animator.SetTrigger(attackHash);
        StartCoroutine("attackCooldown");
        attackOnCooldown = true;
        StartCoroutine("attackLength");
    }

    IEnumerator attackCooldown()
    {
        yield return new WaitForSeconds(5);
        attackOnCooldown = false;
    }

    IEnumerator attackLength()
    {
        yield return new WaitForSeconds(animator.GetCurrentAnimatorStateInfo(0).length);
        // Resumes at walk (2), not the starting speed of 1.3.
        moveSpeed = walk;
    }

    void randomWander()
    {
        targetDestination = new Vector3(Random.Range(-parkRadius, parkRadius), 0, Random.Range(-parkRadius, parkRadius));
    }
}
