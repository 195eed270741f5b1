/*
 * Shows how many pearls are in a list that other code fills. When the count reaches five, it marks
 * bonus level 6 achieved, shows a message and destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScoreBoardElemPearl : MonoBehaviour
{

    public Text scoreTxt; 
    public Image icon;
    public Color imgColor;
    [HideInInspector]
    public List<pearl> pearls = new List<pearl>(); 

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (pearls.Count >= 5) {

            // Each step sits in its own try, so a missing BonusButton or get-closer object doesn't
            // stop the rest. BonusAchieved is skipped when the button lookup throws.
            try
            {
                GameObject.Find("BonusButton").GetComponent<bonusObjectiveScript>().setBonusComplete();
                BonusScoreController.BonusAchieved(6);
            }
            catch
            {
                Debug.Log("No BonusButton in the scene ! Need one. don't consider this warning if it appears when you stop the game");
            }
            
            try
            {
                UImanager.DisplayGetCloserTxt("You collected all the Pearls.", 42);
            }
            catch
            {

            }

            Destroy(this.gameObject);
        }
        this.scoreTxt.text = pearls.Count + " / 5";


    }

}
