public partial class CharacterSwitcher {
    public global::UnityEngine.GameObject myCharacter1;
    public global::UnityEngine.GameObject myCharacter2;
}
