// A stand-in for the Unity engine: the components and assets that the game's scripts use. Nothing is rendered or
// simulated; each keeps the state that the scripts set and read.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject o in Host.objects)
                {
                    Camera c = o.GetComponent<Camera>();
                    if (o.tag == "MainCamera" && c != null && c.enabled)
                    {
                        return c;
                    }
                }
                return null;
            }
        }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material;
        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class CapsuleCollider : Collider
    {
    }

    public class Animation : Behaviour
    {
        string playing;

        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        /// <summary>True once the named clip has been played.</summary>
        public bool IsPlaying(string name) => playing == name;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        double playingUntil;

        public void Play()
        {
            if (clip != null)
            {
                playingUntil = Host.unscaledTime + clip.length;
            }
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            playingUntil = System.Math.Max(playingUntil, Host.unscaledTime + clip.length);
        }

        /// <summary>True while the clip last played still runs, in real time.</summary>
        public bool isPlaying => Host.unscaledTime < playingUntil;
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Font : Object
    {
    }

    public class Material : Object
    {
    }
}
