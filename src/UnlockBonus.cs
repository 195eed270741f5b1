/*
 * Swaps a level's bonus indicator from not-achieved to achieved once PlayerPrefs "bonusLevel" plus
 * the level holds 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class UnlockBonus : MonoBehaviour {

    public GameObject bonusAchieved;
    public GameObject bonusNotAchieved;
    public int level;

	// Use this for initialization
	void Start () {
        bonusNotAchieved.SetActive(true);
        bonusAchieved.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        // Polled every frame, so a newly recorded bonus shows without a reload.
        if(PlayerPrefs.GetInt("bonusLevel"+level)==1)
        {
            bonusNotAchieved.SetActive(false);
            bonusAchieved.SetActive(true);
        }


	}
}
