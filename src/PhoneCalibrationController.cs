/*
 * Plays a calibration animation that spins the object one full turn around X, then Y, then Z, and
 * repeats this forever. It also switches the shared step indicator to step 1, 2 or 3 to match the
 * current axis.
 */
using UnityEngine;
using UnityEngine.Events;


public class PhoneCalibrationController : MonoBehaviour
{
    enum AxisAngles { x, y, z };
    AxisAngles axisAngle;
    Vector3 xRot;
    Vector3 yRot;
    Vector3 zRot;

    float angle;
    float tempAngle;

    void Start()
    {
        axisAngle = 0;
        xRot = new Vector3(360, 0, 0);
        yRot = new Vector3(0, 360, 0);
        zRot = new Vector3(0, 0, 360);
    }

    void Update()
    {
        if (axisAngle == AxisAngles.x)
        {
            UImanager.getCalibrationStepNumber().GetComponent<stepCounter>().switchNumber(1);

            // 360 times deltaTime/2.5 gives 144 degrees per second, so each turn takes about 2.5
            // seconds. angle accumulates the same amount to tell when a turn is done.
            transform.Rotate(xRot * Time.deltaTime / 2.5f);
            tempAngle = 360f * Time.deltaTime / 2.5f;
            angle = angle + tempAngle;
            // On passing 360, angle resets and the rotation snaps to Euler(90, 90, 0). Because
            // these checks are sequential ifs, the next axis's block runs in the same frame,
            // except when wrapping from z back to x.
            if (angle > 360)
            {
                angle = 0;
                axisAngle = AxisAngles.y;
                 transform.rotation = Quaternion.Euler(90f, 90f, 0f);
            }
        }

        if (axisAngle == AxisAngles.y)
        {
            UImanager.getCalibrationStepNumber().GetComponent<stepCounter>().switchNumber(2);

            transform.Rotate(yRot * Time.deltaTime / 2.5f);
            tempAngle = 360f * Time.deltaTime / 2.5f;
            angle = angle + tempAngle;
            if (angle > 360)
            {
                angle = 0;
                axisAngle = AxisAngles.z;
                 transform.rotation = Quaternion.Euler(90f, 90f, 0f);
            }
        }

        if (axisAngle == AxisAngles.z)
        {
            UImanager.getCalibrationStepNumber().GetComponent<stepCounter>().switchNumber(3);

            transform.Rotate(zRot * Time.deltaTime / 2.5f);
            tempAngle = 360f * Time.deltaTime / 2.5f;
            angle = angle + tempAngle;
            if (angle > 360)
            {
                angle = 0;
                axisAngle = AxisAngles.x;
                 transform.rotation = Quaternion.Euler(90f, 90f, 0f);
            }
        }
    }
}
