// Stand-in for the Unity engine's scene objects: GameObject, the Transform hierarchy and the
// components and assets the game's scripts use. No renderer, audio device or collision detection:
// components hold the plain state that the scripts set and read.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        public virtual string name { get => objectName; set => objectName = value; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            Host.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>A RectTransform replaces the Transform, keeping its place in the hierarchy.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            if (c is RectTransform rt)
            {
                rt.TakePlaceOf(transform);
                components.Remove(transform);
                transform = rt;
            }
            return Attach(c);
        }

        T Attach<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b)
                Host.behaviours.Add(b);
            return c;
        }

        /// <summary>
        /// An empty result for a tag nobody uses, whereas Unity throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Host.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    /// <summary>World position = parent position + parent rotation × localPosition; scale is not applied to children.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>Keeps the local position, rotation and scale.</summary>
        public Transform parent
        {
            get => parentTransform;
            // Unity's parent setter keeps the world position and rotation and changes the local
            // values instead.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        internal void TakePlaceOf(Transform old)
        {
            (parentTransform, localPosition, localRotation, localScale) = (old.parentTransform, old.localPosition, old.localRotation, old.localScale);
            if (parentTransform != null)
                parentTransform.children[parentTransform.children.IndexOf(old)] = this;
            children.AddRange(old.children);
            foreach (Transform c in children)
                c.parentTransform = this;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Unity also scales localPosition by the parent's scale, so here a scaled parent moves its
        /// children as if it were unscaled.
        /// </summary>
        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        /// <summary>Moves in the object's own space.</summary>
        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

        /// <summary>Turns in the object's own space.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
    }

    public class RectTransform : Transform
    {
        public Vector2 offsetMax;
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(routine);
        public static void print(object message) => Debug.Log(message);
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class Material : Object { }

    /// <summary>Bounds: a box at the object's position sized by its localScale.</summary>
    public class Renderer : Component
    {
        public Material[] materials = new Material[1];
        public Material material { get => materials[0]; set => materials[0] = value; }
        /// <summary>
        /// Unity derives bounds from the mesh under the full world transform.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, transform.localScale);
    }

    public class MeshRenderer : Renderer { }

    /// <summary>The player loop moves a non-kinematic body by velocity × fixedDeltaTime each physics step.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        /// <summary>
        /// Moves at once, whereas Unity applies MovePosition in the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) => transform.position = position;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size, center;
    }

    public class WheelCollider : Collider { }

    /// <summary>
    /// main ignores the Camera's enabled flag, while Unity picks the first enabled camera.
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main => Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Light : Behaviour { }
    public class Canvas : Behaviour { }

    /// <summary>Unity keeps this type internal; scripts fetch it by name.</summary>
    public class Halo : Behaviour { }

    public class Animator : Behaviour
    {
        /// <summary>The state last played: stand-in state, as no animation runs.</summary>
        public string playing;
        /// <summary>
        /// The layer and normalizedTime arguments are ignored.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) => playing = stateName;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        bool paused;

        /// <summary>One-shots fired since the last Stop: stand-in state, as clips have no length here.</summary>
        public readonly List<AudioClip> oneShots = new List<AudioClip>();

        /// <summary>
        /// isPlaying stays true until Stop or Pause, whatever loop is set to, while Unity's turns
        /// false when a clip that does not loop ends.
        /// </summary>
        public void Play() { isPlaying = true; paused = false; }
        public void Stop() { isPlaying = false; paused = false; oneShots.Clear(); }
        public void Pause() { paused = isPlaying; isPlaying = false; }
        public void UnPause() { isPlaying |= paused; paused = false; }
        public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);
    }

    public class ParticleSystem : Component
    {
        bool emitting;
        public EmissionModule emission => new EmissionModule(this);

        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }
            public bool enabled { get => system.emitting; set => system.emitting = value; }
        }
    }
}
