[global::System.Serializable]
public partial class MouseRotator : global::UnityEngine.MonoBehaviour {
    public MouseRotator() {
    }
    public void Update() {
        // Zero input while released keeps easing toward the last target.
        if (global::UnityEngine.Input.GetMouseButton(0)) RotateTransform(global::UnityEngine.Input.GetAxis("Mouse X"), global::UnityEngine.Input.GetAxis("Mouse Y")); else RotateTransform(0f, 0f);
    }
    public void RotateTransform(float xNum, float yNum) {
        xDeg -= xNum * speed * friction;
        yDeg -= yNum * speed * friction;
        fromRotation = this.transform.rotation;
        toRotation = global::UnityEngine.Quaternion.Euler(yDeg, xDeg, 0f);
        // Each frame closes deltaTime*lerpSpeed of the gap; 0.02*5 closes 10%.
        this.transform.rotation = global::UnityEngine.Quaternion.Lerp(fromRotation, toRotation, global::UnityEngine.Time.deltaTime * lerpSpeed);
    }
}
