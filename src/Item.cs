/*
 * Abstract base component that gives scene objects an ItemType; bonusChest and key derive from it.
 */
using UnityEngine;

public abstract class Item : MonoBehaviour {

    public ItemType type;
}
