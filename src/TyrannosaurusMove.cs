/*
 * Drives a predator through a loop of chase, bite, idle and wander. It starts by running at the
 * player, and while running it retargets the player's position every physics step. Touching the
 * player triggers a bite; after the bite animation and a 2 second idle, it walks between random
 * park points. After seven wander targets it runs at the player again. A coroutine that restarts
 * itself every 8 seconds picks a new wander point if the animal has moved less than one unit since
 * the last check.
 */
using UnityEngine;
using System.Collections;

public class TyrannosaurusMove : MonoBehaviour {

    public AudioClip bite;
    public AudioClip walk;
    public AudioClip run;
    public AudioClip idle;

    private enum movementStates { walking, running, attacking, idle};
    private float radius = initPrehistoria.parkRadius;
    private Animator animator;
    private int pathsWalkedBeforeAttackingPlayer = 7;
    private int walkCount;
    private int walkSpeed = 4;
    private int runSpeed = 12;
    private int speed;
    /// <summary>
    /// Never assigned, so it is zero, and the animal stands still while biting and idling until
    /// startWalking sets walkSpeed.
    /// </summary>
    private int attackSpeed;
    private movementStates movementState = movementStates.running;
    private int attackHash = Animator.StringToHash("Attack");
    private int runHash = Animator.StringToHash("Run");
    private int walkHash = Animator.StringToHash("Walk");
    private Vector3 position;
    private Vector3 targetDestination;
    private GameObject player;
    private AudioSource source;

    // Use this for initialization
    void Start()
    {
        position = gameObject.transform.position;
        animator = GetComponent<Animator>();
        source = GetComponent<AudioSource>();
        player = GameObject.FindWithTag("Player");
        runAtPlayer();

        StartCoroutine("checkPosition");
    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {
        if (movementState == movementStates.running)
        {
            targetDestination = player.transform.position;
        }

        if ((transform.position - targetDestination).magnitude < 3)
        {
            // walkCount grows with every randomWander call, including those from collisions and
            // the stuck check, so these also bring the next chase closer.
            if (walkCount >= pathsWalkedBeforeAttackingPlayer)
            {
                runAtPlayer();
            }
            else
            {
                randomWander();
            }
        }

        Quaternion lookRotation = Quaternion.LookRotation(targetDestination - transform.position);
        transform.rotation = Quaternion.Lerp(transform.rotation, lookRotation, Time.deltaTime * 5);
        transform.position += transform.forward * Time.deltaTime * speed;
    }

    void randomWander()
    {
        targetDestination = new Vector3(Random.Range(-radius, radius), 0, Random.Range(-radius, radius));
        walkCount++;
    }

    void runAtPlayer()
    {
        movementState = movementStates.running;
        // Stops the previous clip so the new one does not overlap it.
        source.Stop();
        source.PlayOneShot(run);
        animator.SetTrigger(runHash);
        speed = runSpeed;
        // Resets the wander count, so the next chase comes only after another seven targets.
        walkCount = 0;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            attack();
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.collider.tag == "Environment")
        {
            randomWander();
        }
    }

    void attack()
    {
        movementState = movementStates.attacking;
        source.Stop();
        source.PlayOneShot(bite);
        speed = attackSpeed;
        animator.SetTrigger(attackHash);
        walkCount = 0;
        StartCoroutine("attackLength");
    }

    IEnumerator attackLength()
    {
        yield return new WaitForSeconds(animator.GetCurrentAnimatorStateInfo(0).length);
        movementState = movementStates.idle;
        StartCoroutine(idleForSeconds(2));

    }

    IEnumerator idleForSeconds(int seconds)
    {
        source.Stop();
        source.PlayOneShot(idle);
        yield return new WaitForSeconds(seconds);
        startWalking();
    }

    void startWalking()
    {
        movementState = movementStates.walking;
        randomWander();
        animator.SetTrigger(walkHash);
        source.Stop();
        source.PlayOneShot(walk);
        speed = walkSpeed;
    }

    //Detect when  the tyrannosaurus is stuck and select new position, because the pathfinding can return false positives that restart it's path
    IEnumerator checkPosition()
    {
        yield return new WaitForSeconds(8);
        if ((position - gameObject.transform.position).magnitude < 1)
        {
            randomWander();
        }

        position = gameObject.transform.position;
        
        // Re-queues itself, so the check repeats every 8 seconds for as long as the object runs
        // coroutines.
        StartCoroutine("checkPosition");
    }

}
