using UnityEngine;

/* Script attaché à initParkSize : mesure la largeur de la clôture DADFence */
public class getParkSize : MonoBehaviour
{
    public float size;
    public bool startCompute;

    void Update()
    {
        if (startCompute)
        {
            // Width in world units across the fence pieces, along x.
            float min = Mathf.Infinity;
            float max = -Mathf.Infinity;
            foreach (Transform piece in GameObject.Find("DADFence").transform)
            {
                min = Mathf.Min(min, piece.position.x);
                max = Mathf.Max(max, piece.position.x);
            }
            size = max - min;
            startCompute = false;
        }
    }
}
