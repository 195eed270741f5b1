/*
 * Makes an object wander in random hops. Start lowers it to height 1, makes its spot the
 * destination and starts isNotLock. Every Update picks a new destination once the object is within
 * 3 units, then turns and moves toward it. isNotLock pushes the destination when the object
 * stalls. OnTriggerStay on a manualFence collider redirects the object according to
 * whenTouchTheFence. A catchable object is destroyed when the closest player comes within
 * catchDistance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class moveGeneric : MonoBehaviour {

    /// <summary>
    /// Chooses the destination OnTriggerStay sets when touching a manualFence; nothing has no
    /// branch there and leaves the wandering as it is.
    /// </summary>
    public enum touchFenceAction
    {
        goToPlayer,
        goToInitPos,
        goToAFishPos,
        goToZeroPos,
        nothing
    }

    public touchFenceAction whenTouchTheFence;

    public bool catchable;

    [Range(5, 100)] public float rangeMove = 5; // rayon du déplacement du poisson

    [Range(0, 100)] public float rotationSpeed = 2; // vitesse de rotation du poisson

    [Range(0, 100)] public float moveSpeed = 2; // vitesse de déplacement du poisson

    [Range(0, 360)] public float directionAnlge = 180; // angle de changement de direction du poisson

    [Range(0.05f, 50)] public float checkLockTime = 2; //temps de détection de blocage du poisson en secondes

    [Range(0, 20)] public float catchDistance = 5;

    protected Vector3 destination;

    /// <summary>
    /// Recorded before the height is forced to 1, so goToInitPos targets the original height.
    /// </summary>
    private Vector3 initPos;//position initiale du poisson dino

    // Use this for initialization
    void Start()
    {
        initPos = gameObject.transform.position;
        transform.position = new Vector3(transform.position.x, 1, transform.position.z);

        destination = transform.position;
        StartCoroutine(isNotLock());

    }

    void Update()
    {
        newDestination();
        move();

    }

    protected void newDestination()
    {
        if (Vector3.Distance(transform.position, destination) < 3) // nouvelle destination
        {
            // Each hop is added to the previous destination, not the current position. Cosine and
            // sine use separate random angles, so the direction is not of unit length: angles 0
            // and 90 give (1, 0, 1), about 1.41 long.
            Vector3 direction = new Vector3(Mathf.Cos(Random.Range(-directionAnlge, directionAnlge) * Mathf.Deg2Rad), 0, Mathf.Sin(Random.Range(-directionAnlge, directionAnlge) * Mathf.Deg2Rad));
            direction = new Vector3(direction.x, 0, direction.z);
            float randomize = Random.Range(3, rangeMove);
            destination = destination + (direction * randomize);
        }
    }

    IEnumerator isNotLock()
    {
        Vector3 myPos = gameObject.transform.position;
        yield return new WaitForSeconds(checkLockTime);

        // Less than 1 unit of movement over checkLockTime seconds counts as stalled. The integer
        // Random.Range overload gives whole-degree angles from -360 to 359.
        if (Vector3.Distance(gameObject.transform.position, myPos) < 1) // detection blocage
        {
            Vector3 direction = new Vector3(Mathf.Cos(Random.Range(-360, 360) * Mathf.Deg2Rad), 0, Mathf.Sin(Random.Range(-360, 360) * Mathf.Deg2Rad));
            direction = new Vector3(direction.x, 0, direction.z);
            float randomize = Random.Range(2, rangeMove);
            destination = destination + (direction * randomize);
            Debug.DrawLine(transform.position, destination, Color.blue, 5);
        }

        // A new coroutine is started for each next check, so checks continue for as long as the
        // object lives.
        StartCoroutine(isNotLock());

    }

    void move()
    {


        // Destroy is deferred to the end of the frame, so the turn and move below still run once.
        if (Vector3.Distance(CharacterManager.GetClosestPlayer(transform).transform.position, transform.position) < catchDistance && catchable)
        {
            Destroy(gameObject);
        }

        Quaternion newRotation = Quaternion.LookRotation(destination - transform.position); // rotation vers le point de destination
        // At 60 frames per second with rotationSpeed 2, the rotation covers about 3 percent of the
        // remaining angle each frame.
        transform.rotation = Quaternion.Lerp(transform.rotation, newRotation, Time.smoothDeltaTime * rotationSpeed); //déplacement par rotation

        transform.position = Vector3.MoveTowards(transform.position, destination, Time.deltaTime * moveSpeed);
    }

    Vector3 randomVector()
    {
        return new Vector3(Random.Range(-rangeMove, rangeMove), 0, Random.Range(-rangeMove, rangeMove));
    }

    /// <summary>
    /// Runs on every physics step while the contact lasts, so the destination is chosen again each
    /// step until the object leaves the fence.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "manualFence")
        {
            if (whenTouchTheFence == touchFenceAction.goToPlayer)
            {
                GameObject player = CharacterManager.GetClosestPlayer(gameObject.transform);

                // Near a fence, the object heads for (0, 1, 0). If a Fence lies within 10 units of
                // that point along the four axes, it heads for a fence-free school position
                // instead.
                if (player.GetComponent<fenceDetection>().isNearAfence)
                {
                    if (isDestinationInFence(new Vector3(0, 1, 0)))
                    {
                        destination = findFencelessArea();
                    }
                    else
                    {
                        destination = new Vector3(0, 1, 0);
                    }
                }
                else // si le joueur n'est pas près d'une barrière
                {
                    destination = player.transform.position + new Vector3(Random.Range(-20f, 20f), 0, Random.Range(-20f, 20f));
                }
            }
            else if (whenTouchTheFence == touchFenceAction.goToAFishPos)
            {
                destination = findFencelessArea();
            }
            else if (whenTouchTheFence == touchFenceAction.goToInitPos)
            {
                destination = initPos;
            }
            else if (whenTouchTheFence == touchFenceAction.goToZeroPos)
            {
                destination = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// Casts four 10-unit rays along the world axes from pos and reports true on the first hit
    /// tagged Fence.
    /// </summary>
    bool isDestinationInFence(Vector3 pos)
    {
        float dst = 10;
        RaycastHit[] hit;

        Vector3[] directions =  {
                                    Vector3.forward,
                                    Vector3.back,
                                    Vector3.left,
                                    Vector3.right
                                };

        foreach (Vector3 direction in directions)
        {
            Ray ray = new Ray(pos, direction);
            hit = Physics.RaycastAll(ray, dst);

            Debug.DrawRay(pos, direction * dst, Color.red, 10, true);

            foreach (RaycastHit here in hit)
            {
                if (here.transform.tag == "Fence")
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Takes the first SchoolMove character that isDestinationInFence finds clear, sets destination
    /// to its x and z at height 1, and returns it. If no such character exists, the destination
    /// stays as it was.
    /// </summary>
    Vector3 findFencelessArea()
    {
        Character[] schools = CharacterManager.GetCharacters<SchoolMove>();

        foreach (Character school in schools)
        {
            if (!isDestinationInFence(school.gameObject.transform.position))
            {
                destination = new Vector3(school.gameObject.transform.position.x, 1,school.gameObject.transform.position.z);
                break;
            }
        }

        return destination;
    }
}
