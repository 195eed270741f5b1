/*
 * Base for fish characters: uncatchable() starts a coroutine that clears canBeCatch for five
 * seconds and then sets it back to true.
 */
using System.Collections;
using UnityEngine;

public abstract class Fish : Character
{
    [HideInInspector]
    public bool isFollowing;
    public FishType fishType;
    public bool canBeCatch = true;
    public void uncatchable()
    {
        StartCoroutine("uncatchableTimer");
    }
    public IEnumerator uncatchableTimer()
    {
        canBeCatch = false;
        yield return new WaitForSeconds(5);
        canBeCatch = true;
    }
}
