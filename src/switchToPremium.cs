/*
 * Replaces the attached Image's sprite with premiumImg at start when PlayerPrefs "premium" equals
 * 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class switchToPremium : MonoBehaviour {
    public Sprite premiumImg;

    // Use this for initialization
    void Start () {
        if(PlayerPrefs.GetInt("premium") == 1) {
            this.switchImage();
        }
	}

	private void switchImage() {
        transform.GetComponent<Image>().sprite = premiumImg;
    }
}
