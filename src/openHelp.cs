/*
 * Opens an external help page in the system browser.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class openHelp : MonoBehaviour {

	public void OpenHelp()
    {
        Application.OpenURL("http://www.game-studio.example/#!how-to-play/py37i");
    }
}
