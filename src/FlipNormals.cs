using System.Linq;
using UnityEngine;

/// <summary>
/// http://wiki.unity3d.com/index.php?title=Flip_normals
/// </summary>
public class FlipNormals : MonoBehaviour {

    // Use this for initialization
    void Start() {
        // Mirrors the UVs, reverses the triangle winding and negates the normals so the mesh
        // renders from inside.
        var filter = GetComponent<MeshFilter>();
        Mesh mesh = filter.mesh;
        mesh.uv = mesh.uv.Select(o => new Vector2(1f - o.x, o.y)).ToArray();
        mesh.triangles = mesh.triangles.Reverse().ToArray();
        mesh.normals = mesh.normals.Select(o => -o).ToArray();

        // Also turns on the gyro, compass and location services.
        Input.gyro.enabled = true;
        Input.compass.enabled = true;
        Input.location.Start();

    }

    // Update is called once per frame
    void Update() {

    }
}
