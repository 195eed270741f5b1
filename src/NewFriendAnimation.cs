/*
 * Spins the object one full turn about its Y axis while raising it 0.5 units over about two
 * seconds of real time. Start stores the rest position and hides the object, and resetAnim rewinds
 * the spin and position so the animation can play again.
 */
using UnityEngine;

public class NewFriendAnimation : MonoBehaviour {

    [HideInInspector]
    public float currentRotationDegs;
    private float angle;

    private float totalRotationDegs = 360.0f;
    private float yTranslation = 0.5f;
    private float animationTime = 2.0f;

    private Vector3 initPos;

    private float prevRealTime;
    private float myDeltaTime;
    private Vector3 translationVector;

    // Use this for initialization
    void Start() {
        prevRealTime = Time.realtimeSinceStartup;

        initPos = transform.position;

        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update() {

        myDeltaTime = Time.realtimeSinceStartup - prevRealTime;

        // The object may have been inactive since the last frame, so the step is capped at 0.05 s;
        // at the cap, each frame turns it 9 degrees.
        if (myDeltaTime > 0.05f) {
            myDeltaTime = 0.05f;
        }

        prevRealTime = Time.realtimeSinceStartup;

        if (currentRotationDegs < totalRotationDegs) {
            angle = (360 * myDeltaTime) / animationTime;
            translationVector = new Vector3(0, yTranslation * myDeltaTime / animationTime, 0);
            transform.Rotate(0.0f, angle, 0.0f);
            transform.Translate(translationVector);
            currentRotationDegs += angle;
        }
    }

    public void resetAnim() {
        currentRotationDegs = 0.0f;
        transform.position = initPos;
    }
}
