/*
 * While the left mouse button is held, mouse movement builds up pitch and yaw targets, and the
 * object eases toward them every frame.
 */
using UnityEngine;

[System.Serializable]
public partial class MouseRotator : MonoBehaviour {
    public void Update() {
        // Zero input still runs the lerp, so the object keeps easing toward its last target after
        // release.
        if (Input.GetMouseButton(0)) RotateTransform(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y")); else RotateTransform(0f, 0f);
    }
    public void RotateTransform(float xNum, float yNum) {
        xDeg -= xNum * speed * friction;
        yDeg -= yNum * speed * friction;
        fromRotation = this.transform.rotation;
        toRotation = Quaternion.Euler(yDeg, xDeg, 0f);
        this.transform.rotation = Quaternion.Lerp(fromRotation, toRotation, Time.deltaTime * lerpSpeed);
    }
}
