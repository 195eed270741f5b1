using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class gpsWarning : MonoBehaviour {


    // Use this for initialization
    void Start () {
	}

    // Update is called once per frame
    void Update() {
        // Matches the object's visibility to the location-service setting each frame it is active.
        if(!Input.location.isEnabledByUser) {
            this.gameObject.SetActive(true);
        }

        if(Input.location.isEnabledByUser) {
            this.gameObject.SetActive(false);
        }
    }
}
