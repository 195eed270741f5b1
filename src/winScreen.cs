using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class winScreen : MonoBehaviour {
    // Awake is called when the script instance is being loaded
    void Awake()
    {
        // Registers before hiding, so UImanager can still reach it while it is inactive.
        UImanager.setWinScreen(this.gameObject);
        this.gameObject.SetActive(false);
    }
}
