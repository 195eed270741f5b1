/*
 * Declares the two public character object fields of CharacterSwitcher.
 */
using UnityEngine;

public partial class CharacterSwitcher {
    public GameObject myCharacter1;
    public GameObject myCharacter2;
}
