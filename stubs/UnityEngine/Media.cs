// Stand-in for the engine's animation, sound, rendering and textures. Nothing is drawn or heard:
// each keeps what was last asked of it, so that what a player would see and hear can be read.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public float length;
    }

    public class Animator : Behaviour
    {
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();

        public string lastTrigger;
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>The length of the state that plays, in seconds.</summary>
        public float stateLength = 1;

        public static int StringToHash(string name)
        {
            int hash = 0;
            foreach (char ch in name) hash = hash * 31 + ch;
            names[hash] = name;
            return hash;
        }

        public void SetTrigger(string name) { lastTrigger = name; }

        public void SetTrigger(int id) { SetTrigger(names[id]); }

        public void SetBool(string name, bool value) { bools[name] = value; }

        /// <summary>
        /// The layer index is ignored: every layer reports stateLength, while Unity reports the
        /// state playing on that layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { length = stateLength }; }
    }

    public class Animation : Behaviour
    {
        public string playing;

        public bool Play(string animation)
        {
            playing = animation;
            // Always true here; Unity returns false when the animation cannot be played.
            return true;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public AudioClip lastOneShot;
        public bool isPlaying;

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }

        public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
    }

    public class Texture : Object
    {
        public virtual int width { get { return 0; } }
        public virtual int height { get { return 0; } }
    }

    public class Texture2D : Texture
    {
        readonly int w, h;
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            w = width;
            h = height;
            pixels = new Color[width * height];
        }

        public override int width { get { return w; } }
        public override int height { get { return h; } }

        public void SetPixel(int x, int y, Color color) { pixels[y * w + x] = color; }

        /// <summary>Clamped at the edges.</summary>
        public Color GetPixel(int x, int y)
        {
            // Out-of-range coordinates always clamp here, where Unity clamps or repeats them by
            // the texture's wrap mode.
            x = x < 0 ? 0 : x >= w ? w - 1 : x;
            y = y < 0 ? 0 : y >= h ? h - 1 : y;
            return pixels[y * w + x];
        }
    }

    /// <summary>The camera feed.</summary>
    public class WebCamTexture : Texture
    {
        public bool isPlaying;

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }

    public class Mesh : Object
    {
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
        public Vector3[] normals = new Vector3[0];
    }

    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();
    }
}
