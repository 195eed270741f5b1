/*
 * Displays a score out of 5 and a minutes:seconds timer, both set by callers.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreBoardElemBabyTurtle : MonoBehaviour {

    public Text scoreTxt;
    public Text timerTxt;
    public Image icon;
    public Color imgColor;

    // Use this for initialization
    void Start () {
        this.icon.color = imgColor;
    }
	
	public void setScore(int score) {
        scoreTxt.text = score + " / 5";
    }

    public void setTimer(int timer) {
        // For 125, minute is 2 and second is 5, giving "2:5".
        int minute = timer / 60;
        int second = timer % 60;
        timerTxt.text = minute + ":" +  second;
    }
}
