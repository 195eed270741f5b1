/*
 * Shows a new-friend animation for four real-time seconds. Enabling resets the model's pose and
 * shows the tools, and Update hides both the tools and this object once that time has passed.
 */
using UnityEngine;

public class activateFriendAnimation : MonoBehaviour {

    public GameObject newFriendAnimationTools;
    public GameObject newFriendModel;
    private float startRealTime;
    private float myDeltaTime;
    
    // Update is called once per frame
    void Update () {
        // Real time is used, so the four seconds still pass when Time.timeScale is zero or
        // changed.
        myDeltaTime = Time.realtimeSinceStartup - startRealTime;
        if (myDeltaTime > 4.0f)
        {
            newFriendAnimationTools.SetActive(false);
            this.gameObject.SetActive(false);
        }
	}

    void OnEnable()
    {
        myDeltaTime = 0.0f;
        newFriendAnimationTools.SetActive(true);
        startRealTime = Time.realtimeSinceStartup ;
        
        newFriendModel.transform.eulerAngles = new Vector3(0, 20.0f, 0);
        newFriendModel.GetComponent<NewFriendAnimation>().currentRotationDegs = 0.0f;
        newFriendModel.transform.position = new Vector3(500.0f, 499.95f, 501.95f);
    }
}
