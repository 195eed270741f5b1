using UnityEngine;

public class initLanverex : MonoBehaviour
{
    float startTime;
    bool loadOnce = true;

    // Use this for initialization
    void Start ()
    {
        startTime = Time.fixedTime;
    }
		
	// Update is called once per frame
	void Update ()
    {
        // After 15 seconds of fixed time, child 1 is shown once. While the calibration screen is
        // missing, the check simply repeats each frame.
        if (Time.fixedTime - startTime > 15 && loadOnce && UImanager.getcalibrationScreen() != null)
        {
            UImanager.getcalibrationScreen().transform.GetChild(1).gameObject.SetActive(true); // retry quit button
            loadOnce = false;                                                                                  // because if user play during loading process, lanverex dont working
            
        }
    }
}
