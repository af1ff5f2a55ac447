// Stand-in for the Unity engine's assets and media (Resources, AudioClip, AudioSource, Shader,
// Material, SpriteRenderer). Loaded assets are blank placeholders and playing a sound is logged.
// Not Unity itself.
namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>
        /// Loads the asset at a path: here a blank placeholder named by the path.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            T asset = new T();
            asset.name = path;
            return asset;
        }
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Seconds of sound; a blank clip has none.
        /// </summary>
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public float pitch { get; set; } = 1f;
        public int priority { get; set; } = 128;

        /// <summary>
        /// Plays the clip after a delay; there is no sound device, so it is logged.
        /// </summary>
        public void PlayDelayed(float delay)
        {
            Debug.Log(string.Format("Sound {0} (volume {1}, pitch {2}, loop {3}, delay {4})", clip == null ? "none" : clip.name, volume, pitch, loop, delay));
        }
    }

    public class Shader : Object
    {
        /// <summary>
        /// The shader of that name.
        /// </summary>
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    public class Material : Object
    {
        public Shader shader { get; set; }
    }

    public class SpriteRenderer : Component
    {
        public Material material { get; set; } = new Material { shader = Shader.Find("Sprites/Default") };
    }
}
