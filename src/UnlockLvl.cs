/*
 * Locks a level button at start. It unlocks the button when the progress value stored under
 * worldName reaches levelNumber, or when firstLvl is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class UnlockLvl : MonoBehaviour
{


    public GameObject lockIcon;
    public GameObject levelText;
    public GameObject bonusCompleteIcon;
    public int levelNumber;
    public string worldName;
    public bool firstLvl;


    // Use this for initialization
    void Start()
    {

        gameObject.GetComponent<Button>().interactable = false;

        lockIcon.SetActive(true);
        levelText.SetActive(false);
        bonusCompleteIcon.SetActive(false);


        // A missing key reads as 0, so on a fresh install only firstLvl buttons unlock.
        if (PlayerPrefs.GetInt(worldName) >= levelNumber || firstLvl)
        {

            gameObject.GetComponent<Button>().interactable = true;
            lockIcon.SetActive(false);
            levelText.SetActive(true);


        }




    }


}
