/*
 * Registers itself as the calibration step indicator and shows only the child for step nb, from 1
 * to 3, after hiding the first three children.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class stepCounter: MonoBehaviour
{
    void Awake()
    {
        UImanager.setCalibrationStepNumber(this.gameObject);
    }

    public void switchNumber(int nb) {
        this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        this.gameObject.transform.GetChild(1).gameObject.SetActive(false);
        this.gameObject.transform.GetChild(2).gameObject.SetActive(false);

        // Needs at least three children; an nb outside 1 to the child count makes GetChild throw.
        this.gameObject.transform.GetChild(nb-1).gameObject.SetActive(true);

    }
}
