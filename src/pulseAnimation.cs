using UnityEngine;

public class pulseAnimation : MonoBehaviour
{
    // Start is called before the first frame update
    bool growing = true;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Scale changes by 1% per frame, so speed depends on frame rate. Growing from 1.0 to 1.2
        // takes about 19 frames, and shrinking from 1.2 to 0.9 about 29.
        if (growing == false)
        {
            transform.GetComponent<RectTransform>().localScale = transform.GetComponent<RectTransform>().localScale * 0.99f;

            // Switch to growing the image when 0.9 is reached
            if (transform.GetComponent<RectTransform>().localScale.x <= 0.9)
            {
                growing = true;
            }
        }

        // Grow the image from 0.9 to 1.2
        if (growing == true)
        {
            transform.GetComponent<RectTransform>().localScale = transform.GetComponent<RectTransform>().localScale * 1.01f;
            
            // Switch from growing to shrinkg when 1.2 is reached
            if (transform.GetComponent<RectTransform>().localScale.x >= 1.2)
            {
                growing = false;
            }
        }
    }
}
