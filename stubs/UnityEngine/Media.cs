// Stand-in for the Unity engine: animation, sound, renderers, particles and the camera. Nothing is
// drawn, played or animated: each keeps the state the scripts set, for the host to read back.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        private Dictionary<string, int> ints = new Dictionary<string, int>();
        private Dictionary<string, float> floats = new Dictionary<string, float>();
        private Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) { return ints.GetValueOrDefault(name); }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.GetValueOrDefault(name); }
        public void SetBool(string name, bool value) { bools[name] = value; }

        /// <summary>A bool or a trigger: a trigger reads true from SetTrigger until ResetTrigger.</summary>
        public bool GetBool(string name) { return bools.GetValueOrDefault(name); }

        public void SetTrigger(string name) { bools[name] = true; }
        public void ResetTrigger(string name) { bools[name] = false; }
    }

    public struct AnimatorStateInfo
    {
    }

    public abstract class StateMachineBehaviour
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class AudioSource : Behaviour
    {
        private bool playing;
        private double startsAt;

        public AudioClip clip { get; set; }

        /// <summary>True once played (after its delay) until stopped or paused; a disabled source is silent.</summary>
        public bool isPlaying
        {
            get { return enabled && playing && World.realTime >= startsAt - World.Epsilon; }
        }

        public void Play() { PlayDelayed(0); }
        public void Stop() { playing = false; }
        public void Pause() { playing = false; }

        public void PlayDelayed(float delay)
        {
            playing = true;
            startsAt = World.realTime + delay;
        }

        /// <summary>As with play-on-awake: a source that has a clip starts when it is enabled.</summary>
        internal override void OnEnabled()
        {
            if (clip != null) Play();
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
    }

    public sealed class TrailRenderer : Renderer
    {
    }

    public sealed class MeshRenderer : Renderer
    {
    }

    public sealed class CanvasRenderer : Component
    {
        private Color color = Color.white;

        public void SetColor(Color value) { color = value; }
        public Color GetColor() { return color; }
    }

    public sealed class Sprite : Object
    {
        /// <summary>A blank placeholder sprite of the given size.</summary>
        public Sprite(string name, float width, float height)
        {
            objectName = name;
            bounds = new Bounds { size = new Vector3(width, height, 0) };
        }

        public Bounds bounds { get; }
    }

    public sealed class Texture2D : Object
    {
    }

    public sealed class Gradient
    {
    }

    public sealed class ParticleSystem : Component
    {
        private ParticleSystem.MinMaxGradient startColor;

        public bool isPlaying { get; private set; }

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public void Play() { isPlaying = true; }

        public struct MainModule
        {
            private readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public MinMaxGradient startColor
            {
                get { return system.startColor; }
                set { system.startColor = value; }
            }
        }

        public struct MinMaxGradient
        {
            public Gradient gradient { get; private set; }

            public static implicit operator MinMaxGradient(Gradient gradient)
            {
                return new MinMaxGradient { gradient = gradient };
            }
        }
    }

    /// <summary>An orthographic camera over a fixed 1920 x 1080 screen.</summary>
    public sealed class Camera : Behaviour
    {
        internal const float ScreenWidth = 1920, ScreenHeight = 1080;

        public float orthographicSize { get; set; } = 5;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null && camera.enabled) return camera;
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2 * orthographicSize / ScreenHeight;
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x - ScreenWidth / 2) * unitsPerPixel, p.y + (position.y - ScreenHeight / 2) * unitsPerPixel, p.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float pixelsPerUnit = ScreenHeight / (2 * orthographicSize);
            Vector3 p = transform.position;
            return new Vector3(ScreenWidth / 2 + (position.x - p.x) * pixelsPerUnit, ScreenHeight / 2 + (position.y - p.y) * pixelsPerUnit, position.z - p.z);
        }
    }
}
