using UnityEngine;
using UnityEngine.UI;

public class holdKey : MonoBehaviour {
    GameObject player;

	// Use this for initialization
	void Start () {
        // The player is looked up once. Only the Image is toggled, not the object, so Update keeps
        // running.
        player = CharacterManager.GetPlayer();
	}
	
	// Update is called once per frame
	void Update () {
		if(player.GetComponent<Player>().haveKey) {
            this.gameObject.GetComponent<Image>().enabled = true;
        } else {
            this.gameObject.GetComponent<Image>().enabled = false;
        }
	}
}
