using UnityEngine;

public class initPrehistoria : MonoBehaviour
{
    /// <summary>
    /// Radius of the dinosaur park; flyers circle 10 units inside it.
    /// </summary>
    public static float parkRadius = 70;
}
