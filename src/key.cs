using UnityEngine;

/// <summary>
/// Holds no data. tactileDetection recognizes a key by this component alone.
/// </summary>
public class key : Item {
}
