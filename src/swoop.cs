/*
 * Plays the Swoop animation at random intervals.
 */
using UnityEngine;
using System.Collections;

public class swoop : MonoBehaviour {
    
    Animator animator;
    int swoopHash;
    bool swoopOnCooldown;

    // Use this for initialization
    void Start () {
        animator = GetComponent<Animator>();
        swoopHash = Animator.StringToHash("Swoop");
        
    }
	
	// Update is called once per frame
	void Update () {
	    if(!swoopOnCooldown)
        {
            StartCoroutine("Swoop");
            // Set right after starting, so Update runs only one waiting coroutine at a time; Swoop
            // clears the flag after firing, and the next frame starts another wait.
            swoopOnCooldown = true;
        }
	}

    IEnumerator Swoop()
    {
        // Integer Random.Range excludes 30, so the wait is 7 to 29 seconds.
        yield return new WaitForSeconds(Random.Range(7,30));
        animator.SetTrigger(swoopHash);
        swoopOnCooldown = false;
    }
}
