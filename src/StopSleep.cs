using UnityEngine;

public class StopSleep : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        // disable sleep mode of the smartphone
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
}
