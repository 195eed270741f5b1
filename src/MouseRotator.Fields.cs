/*
 * Holds MouseRotator's tuning values, its degree angles and its from and to rotations.
 */
using UnityEngine;

public partial class MouseRotator {
    public float speed = 3.5f;
    public float friction = 0.3f;
    public float lerpSpeed = 5f;
    private float xDeg;
    private float yDeg;
    private Quaternion fromRotation;
    private Quaternion toRotation;
}
