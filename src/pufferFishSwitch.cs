using UnityEngine;

public class pufferFishSwitch : MonoBehaviour {

    public GameObject pufferFishSlim;
    public GameObject pufferFishFat;
    public int getFatDistacne = 2;

	void Update()
	{
		switchState();
	}

	void switchState()
	{
        GameObject player = CharacterManager.GetClosestPlayer(transform);
        GameObject shark = CharacterManager.GetClosestByTag("Shark", transform);

        // A player must exist; otherwise the current shape stays as it is.
        if (player == null)
        {
            return;
        }
		// Inflates within 5 units of the player or 8 units of the shark, when there is one.
		if(Vector3.Distance(transform.position, player.transform.position) < 5 ||
			(shark != null && Vector3.Distance(transform.position, shark.transform.position) < 8))
		{
            pufferFishFat.SetActive(true);
            pufferFishSlim.SetActive(false);
            if (player != null)
            {
                // Called every frame while inflated, even when only the shark is close.
                SeaFriendsScoreController.seaFriendAcquired("PufferfishFriend");
            }
		}
        else
        {
            pufferFishFat.SetActive(false);
            pufferFishSlim.SetActive(true);
        }
	}
}
