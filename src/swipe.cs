/*
 * Detects horizontal swipes from the first touch and tells the LevelLoader on the same object to
 * move right or left.
 */
using UnityEngine;

public class swipe : MonoBehaviour {
    public float minSwipeDistY;
    public float minSwipeDistX;
    Vector2 startPos;

    // Update is called once per frame
    void Update () {
        if (Input.touchCount > 0) {
            Touch touch = Input.touches[0];
            switch (touch.phase) {
                case TouchPhase.Began:
                    startPos = touch.position;
                    break;
                case TouchPhase.Ended:
                    // Only horizontal travel counts. A touch from x 100 to 400 with minSwipeDistX
                    // 200 gives 300, which passes the threshold. The positive sign of the
                    // difference then calls doRight.
                    float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
                    if (swipeDistHorizontal > minSwipeDistX) {
                        float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
                        if (swipeValue > 0)//right swipe
                        {
                            transform.GetComponent<LevelLoader>().doRight();
                        }
                        else if (swipeValue < 0)//left swipe
                        {
                            transform.GetComponent<LevelLoader>().doLeft();

                        }
                    }

                    break;
            }
        }
    }
}
