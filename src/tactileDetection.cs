/*
 * Turns taps into game actions. In the Windows or macOS editor, one ray is cast from the main
 * camera on the frame the left mouse button goes down; elsewhere, on the frame the first touch
 * begins. doRayCast inspects the first hit. An ITouchable within 5 units gets OnTouch. Separately,
 * a Fish, Shark, bonusChest or key is handled in that order of checks, with messages shown through
 * UImanager.
 */
using UnityEngine;

public class tactileDetection : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // In the editor only the frame of a mouse press casts. On a device only the frame a touch
        // begins casts.
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                doRayCast(ray);
            }
        }
        else if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            doRayCast(ray);
        }
    }

    void doRayCast(Ray ray)
    {
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit))
        {
            ITouchable touchable = hit.transform.gameObject.GetComponent<ITouchable>();

            if (touchable != null)
            {
                // Distance is measured from this object, not from CharacterManager's player;
                // beyond 5 units only a hint is shown.
                if (Vector3.Distance(hit.transform.position, transform.position) < 5)
                {
                    touchable.OnTouch();
                }
                else
                {
                    UImanager.DisplayGetCloserTxt("Get closer!", 42);
                }
            }

            // This chain is separate from the ITouchable check, so an object with both kinds of
            // component gets both reactions.
            if (touchAFish(hit))
            {
                if(fishIsClose(hit))
                {

                    // Fish that already follow are ignored. fishIsClose allows 10 units from
                    // CharacterManager's player, looser than the 5 used for ITouchable.
                    if (!hit.transform.GetComponent<Fish>().isFollowing)
                    {
                        detectFishKind(hit);
                    }
                }
                else
                {
                    UImanager.DisplayGetCloserTxt("Get closer!", 42);

                }
            }
            else if (touchAShark(hit))
            {
                UImanager.DisplayGetCloserTxt("Fear the Shark!!!", 42);
            }
            else if (touchAchest(hit))
            {

                // A closed chest without a key only shows a hint. With a key, the chest is flagged
                // for bonusChest, whose next Update takes the key away. An open chest does
                // nothing.
                if (!HaveKey() && !hit.transform.GetComponent<bonusChest>().isOpen)
                {
                    UImanager.DisplayGetCloserTxt("Find the key to open the chest.", 42);

                }
                else if (!hit.transform.GetComponent<bonusChest>().isOpen) 
                {
               
                    hit.transform.GetComponent<bonusChest>().openChest = true;
                    // Setting isOpen here keeps a second tap from flagging the chest again.
                    hit.transform.GetComponent<bonusChest>().isOpen = true;
                }


            }
            else if(touchAKey(hit))
            {
                CharacterManager.GetPlayer().GetComponent<Player>().haveKey = true;
                UImanager.getGetCloserImg().GetComponent<GetCloser>().DisplayGetCloserImg("You found a key!", 42);

                // GameObject.Find only returns active objects, so isSeaDragonFish stops reacting
                // once the object named key has been deactivated.
                hit.transform.gameObject.SetActive(false);
                
                
            }

        }

    }

    /// <summary>
    /// Tries the kinds in turn and stops at the first that handles the fish. A dragon or gold fish
    /// whose canBeCatch is false falls through to the sea dragon check and may get no reaction.
    /// </summary>
    void detectFishKind(RaycastHit hit)
    {
        if (hit.transform.GetComponent<Fish>() != null)
        {
            if (isDragonFish(hit))
            {

                return;
            }

            if (isGoldFish(hit))
            {
                return;
            }
            if (isSeaDragonFish(hit))
            {
                return;
            }
        }
    }

    bool touchAKey(RaycastHit hit)
    {
        if (hit.transform.GetComponent<key>() != null)
        {
            return true;
        }

        return false;
    }

    bool HaveKey()
    {
        if(CharacterManager.GetPlayer().GetComponent<Player>().haveKey)
        {
             return true;
        }

        return false;
    }

    bool fishIsClose(RaycastHit hit)
    {
        if (Vector3.Distance(CharacterManager.GetPlayer().transform.position,hit.transform.position) < 10)
        {
            return true;  
        }

        return false;
    }

    bool touchAchest(RaycastHit hit)
    {
        if(hit.transform.GetComponent<bonusChest>() != null)
        {
            return true;
        }

        return false;
    }

    bool touchAShark(RaycastHit hit)
    {
        if (hit.transform.GetComponent<Shark>() != null)
        {
            return true;
        }

        return false;
    }

    bool touchAFish(RaycastHit hit)
    {
        if (hit.transform.GetComponent<Fish>() != null)
        {
            return true;
        }

        return false;
    }

    bool isFish(RaycastHit hit)
    {
        return true;
    }

    bool isChest(RaycastHit hit)
    {
        if (hit.transform.GetComponent<Item>().type == ItemType.Chest)
        {
            if (this.gameObject.GetComponent<Player>().haveKey)
            {
                
                hit.transform.GetComponent<bonusChest>().openChest = true;
                this.gameObject.GetComponent<Player>().haveKey = false;
            }
            return true;
        }

        return false;
    }

    bool isSeaDragonFish(RaycastHit hit)
    {

        if(!GameObject.Find("key"))
        {
            Debug.Log("no key");
            return false;
        }
        // The key check here reads the Player on this object, while HaveKey reads
        // CharacterManager's player.
        if (hit.transform.GetComponent<Fish>().fishType == FishType.SeaDragon && !gameObject.GetComponent<Player>().haveKey)
        {
            hit.transform.GetComponent<SeaDragonMove>().findKey = true;
            UImanager.DisplayGetCloserTxt("The Sea Dragon want to show you something", 24);
            return true;
        }

        return false;
    }

    bool isDragonFish(RaycastHit hit)
    {
        if (hit.transform.GetComponent<Fish>().fishType == FishType.DragonFish && hit.transform.GetComponent<Fish>().canBeCatch) {

            // Catching assumes the fish is a child of a school object holding a
            // SchoolFishController. That object's first child carries the SchoolMove, which is
            // told to follow the player.
            GameObject schoolFish = hit.transform.parent.gameObject;
            schoolFish.transform.GetChild(0).GetComponent<SchoolMove>().followPlayer();
            schoolFish.GetComponent<SchoolFishController>().turnOffChild();

            return true;

        }

        return false;
    }

    bool isGoldFish(RaycastHit hit)
    {
        if (hit.transform.GetComponent<Fish>().fishType == FishType.GoldFish &&
            hit.transform.GetComponent<Fish>().canBeCatch)
        {
            // Same catch as for dragon fish; only the required fishType differs.
            GameObject schoolFish = hit.transform.parent.gameObject;
            schoolFish.transform.GetChild(0).GetComponent<SchoolMove>().followPlayer();
            schoolFish.GetComponent<SchoolFishController>().turnOffChild();

            return true;
        }

        return false;
    }
}
