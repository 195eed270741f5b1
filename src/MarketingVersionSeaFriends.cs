using UnityEngine;

public class MarketingVersionSeaFriends : MonoBehaviour {

    // Use this for initialization
    void Start() {
        if (PersistentDataControl.persistentData.marketingVersionON) {
            // In the demo build the friends screen stays hidden.
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
