/*
 * Darkens the screen as this object nears fences. Trigger enter and exit keep a list of colliders
 * tagged Fence. Every Update sets isNearAfence from that list. While activateDetection is true, it
 * also turns the distance to the nearest listed fence into the opacity of the blackScreen found
 * through UImanager in Start. turnOffFenceDetection clears the screen and stops that mapping, but
 * isNearAfence keeps updating.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class fenceDetection : MonoBehaviour
{
    GameObject blackScreen;
    Image bScreen;

    public bool isNearAfence = false;

    public bool activateDetection = true;

    List<GameObject> fenceList = new List<GameObject>();





    float dst;
    float dstClosest;

    float startingDistance = 30;

    // Use this for initialization
    void Start()
    {
        blackScreen = UImanager.getBlackScreen();

        bScreen = blackScreen.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // isNearAfence needs at least one fence in contact. It is updated even while detection is
        // off.
        if(fenceList.Count > 0)
        {
            isNearAfence = true;
        }
        else
        {
            isNearAfence = false;
        }

        if(!activateDetection)
        {
            return;
        }

        // 100 is the starting ceiling, so a fence farther than 100 still yields 100 and a fully
        // transparent screen.
        dstClosest = 100;
        // s'il n'y a pas de barrières, pas de detection
        if (fenceList.Count == 0)
        {
            if (bScreen.color.a != 0)
            {
                bScreen.color = new Color(255, 255, 255, 0);
                blackScreen.GetComponent<blackScreen>().setScreenOpacitiy(0);
            }
        }
        else // sinon détection selon la distance avec la barrière
        {
            foreach (GameObject fence in fenceList)
            {
                if (distanceFromFence(fence) < dstClosest)
                {
                    dstClosest = distanceFromFence(fence);
                }
            }

            // The screen is fully clear at a distance of 30 or more and half dark at 20, since (30
            // - 20) * 5 / 100 = 0.5. From 10 inward the value reaches 1 or more, and the clamp
            // below holds it at 1.
            float opacity = (startingDistance - dstClosest) * 5 / 100;
            if (opacity < 0 || fenceList.Count == 0)
            {
                opacity = 0;
            }
            else if (opacity > 1)
            {
                opacity = 1;
            }

            blackScreen.GetComponent<blackScreen>().setScreenOpacitiy(opacity);

            if (opacity != 0)
            {
                resetInstruction();
            }
        }
    }

    void resetInstruction()
    {
        // Touching a fence writes 0 to the tooltip preference only within the first 3 seconds
        // after the level loads.
        if (Time.timeSinceLevelLoad < 3)
        {
            PlayerPrefs.SetInt("tooltip", 0);
        }
    }

    public void turnOffFenceDetection()
    {

        blackScreen.GetComponent<blackScreen>().setScreenOpacitiy(0);
        activateDetection = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Fence")
        {
            fenceList.Add(other.gameObject);
        }
    }

    void OnTriggerExit(Collider other)
    {
        fenceList.Remove(other.gameObject);
    }

    float distanceFromFence(GameObject other)
    {


        if (!other)
        {
            // A destroyed fence still in the list counts as distance 0, which makes the screen
            // fully dark.
            return 0;
        }

        return Vector3.Distance(transform.position, other.transform.position);
    }

}
