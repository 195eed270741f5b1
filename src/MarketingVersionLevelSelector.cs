using UnityEngine;

public class MarketingVersionLevelSelector : MonoBehaviour {

    // Use this for initialization
    void Start() {
        if (PersistentDataControl.persistentData.marketingVersionON) {
            // Children 0 to 2 stay visible; at least eleven children are needed.
            for (int i = 3; i < 11; i++) {
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
