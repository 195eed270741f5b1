[global::System.Serializable]
public partial class CharacterSwitcher : global::UnityEngine.MonoBehaviour {
    public CharacterSwitcher() {
    }
    /// <summary>
    /// The puffed version starts hidden.
    /// </summary>
    public void Start() => myCharacter2.SetActive(false);
    public void OnGUI() {
        global::UnityEngine.GUILayout.BeginHorizontal("box", new global::UnityEngine.GUILayoutOption[0]);
        // Each button hides the other version before showing its own, so only one stays active.
        if (global::UnityEngine.GUILayout.Button("Normal", new global::UnityEngine.GUILayoutOption[0])) {
            myCharacter2.SetActive(false);
            myCharacter1.SetActive(true);
        }
        if (global::UnityEngine.GUILayout.Button("Puffed", new global::UnityEngine.GUILayoutOption[0])) {
            myCharacter1.SetActive(false);
            myCharacter2.SetActive(true);
        }
        global::UnityEngine.GUILayout.EndHorizontal();
    }
}
