/*
 * Builds a circular fence at startup. Start passes fenceRadius to generate, which creates one
 * container named ManualFence at the origin and parents a ring of stretched fence copies to it.
 */
using UnityEngine;

public class GenerateManualFence : MonoBehaviour
{
    public int fenceRadius;
    public GameObject fence;
    public GameObject fenceContainer;

    // Use this for initialization
    void Start()
    {
        generate(fenceRadius);
    }

    void generate(int size)
    {
        GameObject parent = Instantiate(fenceContainer, Vector3.zero, Quaternion.identity);
        parent.name = "ManualFence";

        // Steps of 3 degrees from 0 to 357 give 120 posts; with size 20, the 90 degree post lands
        // at about (0, 0, 20).
        for (float i = 0; i < 360; i += 3)
        {
            Vector3 circlePos = new Vector3(Mathf.Cos(i * Mathf.Deg2Rad), 0, Mathf.Sin(i * Mathf.Deg2Rad));

            GameObject cur = Instantiate(fence, circlePos * size, Quaternion.identity);
            cur.name = "fence_angle_" + i;
            cur.transform.SetParent(parent.transform);
            cur.transform.localScale = new Vector3(1, 10, 1);
        }
        Debug.Log("MANUAL FENCE");
    }
}
