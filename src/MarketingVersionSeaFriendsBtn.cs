using UnityEngine;

public class MarketingVersionSeaFriendsBtn : MonoBehaviour {

    // Use this for initialization
    void Start() {
        if (PersistentDataControl.persistentData.marketingVersionON) {
            // In the demo build this friends button stays hidden.
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
