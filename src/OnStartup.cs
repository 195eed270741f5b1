using UnityEngine;

class OnStartup : MonoBehaviour
{
    void Start()
    {
        // Input.compass gives headings only after it has been enabled.
        Input.compass.enabled = true;

        // Position accuracy of 5 meters, refreshed every meter
        Input.location.Start(5f, 1f);
    }

}
