/*
 * Lets a crab take the player's key. Within attackDistance of a player holding it, the crab clears
 * haveKey, shows a message and reactivates the object named "key"; within warningDistance it shows
 * a warning once.
 */
using UnityEngine;

public class attackPlayer : MonoBehaviour {

	private bool warning;
	private GameObject player;
	private GameObject key;
	public float attackDistance = 2f;
	public float warningDistance = 5f;

	// Use this for initialization
	void Start () {
		player = CharacterManager.GetPlayer();
	}
	
	// Update is called once per frame
	void Update () {
		// The search by name repeats each frame until found; GameObject.Find only returns active
		// objects.
		if(!key) {
			key = GameObject.Find("key");		
		} else { Debug.Log(key.name);}

		if ((Vector3.Distance(transform.position, player.transform.position) <= attackDistance)  && player.GetComponent<Player>().haveKey) {
			player.GetComponent<Player>().haveKey = false;

			UImanager.DisplayGetCloserTxt("The crab took your key !", 42);
			key.gameObject.SetActive(true);
		}
		else if(Vector3.Distance(transform.position, player.transform.position) <= warningDistance && !warning) {
			UImanager.DisplayGetCloserTxt("Be careful, the crab wants to steal your key ! Stay away !", 30);
			warning = true;
		}
	}
}
