using UnityEngine;

/* Script attaché à la gold pearl */
public class goldPearl : MonoBehaviour, ITouchable
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /* fonction appelée lorsque le hit d'un raycast ayant touché la pearl est une instance de goldPearl */
    public void OnTouch()
    {
        // on valide le bonus de la pearl puis on détruit
        Debug.Log("Touch pearl");

        // récupération du système de notifications
        try
        {
            // Both calls share one try, so a missing BonusButton also skips the 7-point bonus.
            GameObject.Find("BonusButton").GetComponent<bonusObjectiveScript>().setBonusComplete();
            BonusScoreController.BonusAchieved(7);
        }
        catch
        {
            Debug.Log(
                "No BonusButton in the scene ! Need one. don't consider this warning if it appears when you stop the game");
        }
            

        try
        {
            // A failure to show the text is ignored, so the pearl is still destroyed.
            UImanager.DisplayGetCloserTxt("You found the golden pearl !", 42);
        }
        catch
        {
            
        }
            
        
        
        // Runs whatever the two blocks above did, so the bonus can be lost while the pearl still
        // disappears.
        Destroy(this.gameObject);
    }
}
