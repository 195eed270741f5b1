/*
 * Plays a chest's opening once tactileDetection sets openChest. The next Update clears the
 * player's key, marks the bonus objective complete, passes 3 to BonusScoreController.BonusAchieved
 * and shows a message. It then starts openChestCover, which lets Update rotate this object while
 * opening is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bonusChest : Item {

    [HideInInspector]
    public bool openChest = false;

    [HideInInspector]
    public bool isOpen = false;
    public float _openningSpeed = 10f;
    public float _openningTime = 5f;

    GameObject player;


    bool opening = false;


    // Use this for initialization
    void Start () {
        player = CharacterManager.GetPlayer();

    }

    // Update is called once per frame
    void Update () {

        if (openChest)
        {
            player.GetComponent<Player>().haveKey = false;
            GameObject.Find("BonusButton").transform.GetComponent<bonusObjectiveScript>().setBonusComplete();
            BonusScoreController.BonusAchieved(3);
        UImanager.DisplayGetCloserTxt("You discover the treasure.", 42);
            // Cleared in the same frame, so the rewards run once per request.
            openChest = false;
            StartCoroutine("openChestCover");
        }

        if(opening)
        {
            // With the defaults, 10 degrees per second for 5 seconds turns the object about 50
            // degrees around the negative local x axis.
            transform.Rotate(_openningSpeed * Vector3.left * Time.deltaTime);
        }
    }

    IEnumerator openChestCover()
    {
        opening = true;
        yield return new WaitForSeconds(_openningTime);
        opening = false;
    }

}
