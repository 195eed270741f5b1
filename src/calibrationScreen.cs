using UnityEngine;

public class calibrationScreen : MonoBehaviour
{
    void Awake()
    {
        // Registers so GoogleMap's error texts and initLanverex's retry button can reach it.
        UImanager.setcalibrationScreen(this.gameObject);
    }
}
