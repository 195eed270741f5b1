using UnityEngine;

/* Script attaché à la tortue jaune */
public class turtleBonus : moveGeneric {

    /* fonction appelée lorsque la tortue jaune est détruite */
    void OnDestroy()
    {
        // OnDestroy also runs when the scene unloads or play stops; the turtle was not caught then.
        // A missing BonusButton skips both the bonus and the sea friend.
        if (!gameObject.scene.isLoaded)
        {
            return;
        }
        try
        {
            GameObject.Find("BonusButton").GetComponent<bonusObjectiveScript>().setBonusComplete();
            BonusScoreController.BonusAchieved(1);
            SeaFriendsScoreController.seaFriendAcquired("TurtleFriend");
       }
        catch
        {
            Debug.Log(
                "No BonusButton in the scene ! Need one. don't consider this warning if it appears when you stop the game");
        }

        try
        {
            UImanager.DisplayGetCloserTxt("You caught the turtle !", 42);
        }
        catch
        {
            
        }


    }
}
