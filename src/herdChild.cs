/*
 * Moves one herd animal toward its parent's MoveTarget child at the herd walk speed. When a player
 * or enemy dinosaur enters its trigger, the animal flees at the herd run speed and a 5 to 6 second
 * timer starts. When the timer ends, the coroutine sets runToWalk and returns the state to
 * travelling; the next physics step then swaps the sound and restores walking speed. Speeds are
 * read from the parent herdController each time they change.
 */
using UnityEngine;
using System.Collections;

public class herdChild : MonoBehaviour {

    private enum herdStates { travelling, grazing, frightened}
    private herdStates herdState;

    public AudioClip walk;
    public AudioClip run;
    private Animator animator;
    private float moveSpeed;
    private Quaternion lookRotation;
    private bool isGrazing;
    private bool newPosRequired;
    private bool timerTriggered;
    private bool runToWalk;
    private int runHash = Animator.StringToHash("Run");
    private int tiredHash = Animator.StringToHash("Tired");
    private Transform target;
    private AudioSource source;
    private Vector3 scaredLocation;

    // Use this for initialization
    void Start () {
        moveSpeed = transform.parent.GetComponent<herdController>().herdWalkSpeed;
        herdState = herdStates.travelling;
        timerTriggered = false;
        target = transform.parent.Find("MoveTarget");
        animator = GetComponent<Animator>();
        source = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {
        
    }

    void FixedUpdate()
    {
        // The flag hands the switch from runTimer back to the physics loop; clearing it here
        // applies the walk sound and speed only once.
        if(runToWalk)
        {
            source.Stop();
            source.PlayOneShot(walk);
            moveSpeed = transform.parent.GetComponent<herdController>().herdWalkSpeed;
            runToWalk = false;
        }

        if (herdState == herdStates.frightened)
        {
            // scaredLocation points from the intruder to this animal, so the animal turns to face
            // away from it.
            Quaternion lookRotation = Quaternion.LookRotation(scaredLocation);
            transform.rotation = Quaternion.Lerp(transform.rotation, lookRotation, Time.deltaTime * 5);
            // A point 100 times the direction ahead, so the animal keeps fleeing along it until
            // runTimer ends.
            transform.position = Vector3.MoveTowards(transform.position, transform.position + scaredLocation * 100, Time.deltaTime * moveSpeed);
        }

        // Travelling    
        if (herdState == herdStates.travelling)
        {
            Quaternion lookRotation = Quaternion.LookRotation(target.position - transform.position);
            transform.rotation = Quaternion.Lerp(transform.rotation, lookRotation, Time.deltaTime * 5);
            transform.position += transform.forward * Time.deltaTime * moveSpeed;
        }
        // Stop and Graze
        else if (herdState == herdStates.grazing)
        {
            Graze();
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player" || other.tag == "EnemyDino")
        {
            // Captured only on entry; the flight direction does not follow the intruder as it
            // moves.
            scaredLocation = gameObject.transform.position - other.transform.position;
            herdState = herdStates.frightened;
            runAway();
        }
    }

    void runAway()
    {
        source.Stop();
        moveSpeed = transform.parent.GetComponent<herdController>().herdRunSpeed;
        source.PlayOneShot(run);
        animator.SetTrigger(runHash);
        // Each fright restarts the timer.
        StopCoroutine("runTimer");
        StartCoroutine("runTimer");
    }

    void Graze()
    {
        
    }

    IEnumerator runTimer()
    {
        // Integer Random.Range excludes its upper bound, so this waits 5 or 6 seconds.
        yield return new WaitForSeconds(Random.Range(5, 7));
        isGrazing = false;
        runToWalk = true;
        animator.SetTrigger(tiredHash);
        herdState = herdStates.travelling;

    }

    IEnumerator targetMoveTimer()
    {
        yield return new WaitForSeconds(Random.Range(2,5));
        newPosRequired = true;
    }
    
}
