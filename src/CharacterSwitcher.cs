/*
 * Two side-by-side buttons switch which of the two character objects is active, and the second is
 * hidden at start.
 */
using UnityEngine;

[System.Serializable]
public partial class CharacterSwitcher : MonoBehaviour {
    public void Start() => myCharacter2.SetActive(false);
    public void OnGUI() {
        GUILayout.BeginHorizontal("box");
        if (GUILayout.Button("Normal")) {
            myCharacter2.SetActive(false);
            myCharacter1.SetActive(true);
        }
        if (GUILayout.Button("Puffed")) {
            myCharacter1.SetActive(false);
            myCharacter2.SetActive(true);
        }
        GUILayout.EndHorizontal();
    }
}
