/*
 * Moves a point that the sibling shark object chases. The point glides toward a destination and
 * picks a new nearby one when it arrives or when the shark comes within 10 units, preferring spots
 * at least safeDistance from the closest other target. Touching a manualFence trigger sends it
 * near the closest player or, when that player reports being near a fence, to the park centre or
 * to a school fish clear of fences. In marketing mode in the SITP scene, it is pinned at the
 * origin instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SharkTarget : Character
{
    private GameObject shark;
    private Vector3 destination;
    private int safeDistance;
    private float _rangeMove = 10;
    
    void Start()
    {
        shark = transform.parent.GetChild(1).gameObject;
        safeDistance = (int) GameObject.Find("initParkSize").GetComponent<getParkSize>().size;
        // One tenth of the park size, truncated to an int by the cast: a size of 250 gives 25.
        safeDistance = safeDistance/10;
        destination = this.transform.position;
        
    }

    // Update is called once per frame
    void Update()
    {
        //guard clause
        if (PersistentDataControl.persistentData.marketingVersionON && SceneManager.GetActiveScene().name == "SITP")
        {
            transform.position = Vector3.zero;
            return;
        }
        
        moveTo();
    }

    void moveTo()
    {
        if (Vector3.Distance(this.transform.position, destination) < 5 || Vector3.Distance(this.transform.position,shark.transform.position)<10)
        {
            // Up to six random offsets are tried; the sixth (i == 5) is taken even if it is too
            // close to another target, so a new destination is always set.
            for (int i = 0; i <= 5; i++)
            {
               Vector3 add = randomVector();
               if(isFarFromOtherShark(add + destination) || i == 5)
               {
                   destination = destination + add;
                   break;
               }
            }
        }
        
       // moveSpeed is inherited from the Character base class.
       this.transform.position = Vector3.MoveTowards(this.transform.position, destination, Time.deltaTime * moveSpeed );
    }

    Vector3 randomVector()
    {
        return new Vector3(Random.Range(-_rangeMove, _rangeMove), 0, Random.Range(-_rangeMove, _rangeMove));
    }

    bool isFarFromOtherShark(Vector3 destination)
    {
        // The lookup leaves this target out, so the check compares against the closest other one.
        GameObject closestShark = CharacterManager.GetClosestByTag("SharkTarget", gameObject.transform);
        //no sharks Found
        if (closestShark == null)
        {
            return true;
        }

        if (Vector3.Distance(destination, closestShark.transform.position) > safeDistance)
        {
            return true;
        }

        return false;
    }

    bool isDestinationInFence(Vector3 pos)
    {
        float maxDistance = 10;

        Vector3[] dirs = new Vector3[]
        {
            Vector3.forward,
            Vector3.back,
            Vector3.left,
            Vector3.right
        };

        // Casts 10-unit rays in the four horizontal directions from pos; any hit tagged Fence
        // counts as the point being fenced.
        foreach (Vector3 dir in dirs)
        {
            Ray ray = new Ray(pos, dir);
            RaycastHit[] hits = Physics.RaycastAll(ray, maxDistance);
            Debug.DrawRay(pos, dir * maxDistance, Color.red, 10, true);
            foreach (RaycastHit hit in hits)
            {
                if (hit.transform.tag == "Fence")
                {
                    return true;
                }
            }
        }
        return false;
    }

    Vector3 findFencelessArea()
    {
        Character[] fish = CharacterManager.GetCharacters<SchoolMove>();

        foreach (Character f in fish)
        {
            // Takes the first school fish with no fence in reach and moves the destination there
            // at height 1; if none qualifies, the current destination is returned unchanged.
            if (!isDestinationInFence(f.gameObject.transform.position))
            {
                destination = new Vector3(f.gameObject.transform.position.x, 1, f.gameObject.transform.position.z);
                break;
            }
        }

        return destination;
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "manualFence")
        {
            GameObject player = CharacterManager.GetClosestPlayer(this.gameObject.transform);
            // Near a fence, the target heads for the park centre, or for a fish clear of fences if
            // the centre is fenced. Otherwise it goes to a random point within 10 units of the
            // player on x and z.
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
            else
            {
                destination = player.transform.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f));
            }
        }
    }
}
