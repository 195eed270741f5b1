using UnityEngine;

/// <summary>
/// Base of everything that moves by itself in the sea: known to CharacterManager from Awake to
/// OnDestroy.
/// </summary>
public abstract class Character : MonoBehaviour
{
    public float moveSpeed;

    void Awake()
    {
        CharacterManager.addCharacter(this);
    }

    void OnDestroy()
    {
        CharacterManager.removeCharacter(this);
    }
}
