// Stand-in for the Unity engine: the built-in components the game's scripts use. Rendering and
// sound are records, not output: a renderer keeps its sprite and colour, an audio source the clip
// it plays, an animator its parameters.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first active camera of the loaded scenes.</summary>
        public static Camera main
        {
            get
            {
                Camera[] cameras = FindObjectsOfType<Camera>();
                return cameras.Length > 0 ? cameras[0] : null;
            }
        }

        /// <summary>The stand-in's screen is in world units: x and y are kept, z is the given depth.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector3 size = new Vector3(1f, 1f, 0f);
        public Vector3 offset;

        /// <summary>Whether a world point lies in the box around the object's world position.</summary>
        public bool Contains(Vector3 p)
        {
            Vector3 c = transform.position + offset;
            return System.Math.Abs(p.x - c.x) <= size.x / 2 && System.Math.Abs(p.y - c.y) <= size.y / 2;
        }

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 a = transform.position + offset, b = other.transform.position + other.offset;
            return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>Every bool and trigger set, by name, for the host and the tests to read back.</summary>
        public Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        /// <summary>The behaviours of the state this animator enters.</summary>
        public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();

        internal override Component Copy()
        {
            Animator a = (Animator)base.Copy();
            a.parameters = new Dictionary<string, bool>(parameters);
            return a;
        }

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { bool v; return parameters.TryGetValue(name, out v) && v; }
        public void SetTrigger(string name) { parameters[name] = true; }

        /// <summary>Enters the state: each of its behaviours gets OnStateEnter.</summary>
        public void EnterState()
        {
            foreach (StateMachineBehaviour b in behaviours) b.OnStateEnter(this, new AnimatorStateInfo(), 0);
        }
    }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
}
