// Stand-in for the Unity engine (UnityEngine): scene objects and their components, written from
// what the game's scripts call. Unity itself is not here; see README.md and ../shared/HOST.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name = "";
        internal bool destroyed;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original is Component c ? c.gameObject : (GameObject)original;
            GameObject copy = Host.Copy(source, position, rotation);
            return original is Component ? copy.GetComponent(original.GetType()) : copy;
        }

        public static void Destroy(Object obj, float t = 0) { if (!(obj is null)) Host.Destroy(obj, t); }

        public static bool operator ==(Object a, Object b) =>
            (a is null || a.destroyed) ? (b is null || b.destroyed) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        public string tag = "Untagged";

        // A new object is in the scene, as in Unity.
        public GameObject(string name, params Type[] components) : this(name, true, components) { }

        internal GameObject(string name, bool inScene, params Type[] types)
        {
            this.name = name;
            // Every object here starts with a Renderer, Collider and AudioSource at fixed indexes
            // 1 to 3, which the properties below read, while in Unity a new GameObject has only a
            // Transform and those properties give null.
            foreach (Type t in new[] { typeof(Transform), typeof(Renderer), typeof(Collider), typeof(AudioSource) })
                AddComponent(t);
            foreach (Type t in types)
                if (GetComponent(t) == null) AddComponent(t);
            if (inScene) Host.Register(this);
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public Transform transform => (Transform)components[0];
        public Renderer renderer => (Renderer)components[1];
        public Collider collider => (Collider)components[2];
        public AudioSource audio => (AudioSource)components[3];

        public Component GetComponent(Type type) => components.Find(c => type.IsInstanceOfType(c));
        public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

        // Delivers an event the engine would send (OnMouseDown, OnTriggerEnter ...) to every script on the object.
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no script on the object takes is dropped silently here, while Unity's
            // default SendMessage logs an error for it.
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (m.Name != methodName || m.GetParameters().Length > 1) continue;
                    object result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : null);
                    if (result is IEnumerator e) mb.StartCoroutine(e);
                    break;
                }
            }
        }

        /// <summary>
        /// A name is matched whole here, while Unity also reads a '/' in it as a path through
        /// parents.
        /// </summary>
        public static GameObject Find(string name) => Host.Live().Find(g => g.name == name);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Live().FindAll(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.renderer;
        public Collider collider => gameObject.collider;
        public AudioSource audio => gameObject.audio;
        public Light light => (Light)gameObject.GetComponent(typeof(Light));
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        // Copies what the copy of an object must keep; scripts copy all their fields instead.
        internal virtual void CopyFrom(Component other) { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(this, null));

        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal Coroutine waitingFor;
        internal bool done;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public Transform Find(string childName) => children.Find(c => c.gameObject.name == childName);

        // Moves along the object's own axes.
        public void Translate(Vector3 v) => position += rotation * v;

        public void RotateAroundLocal(Vector3 axis, float radians) =>
            rotation = rotation * Quaternion.AngleAxis(radians * 180 / (float)Math.PI, axis);

        public void RotateAround(Vector3 point, Vector3 axis, float degrees)
        {
            Quaternion q = Quaternion.AngleAxis(degrees, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        internal override void CopyFrom(Component other) => localScale = ((Transform)other).localScale;
    }

    public class Texture : Object
    {
        public int width = 64, height = 64;
    }

    public class Texture2D : Texture { }

    public class Material
    {
        public Color color = Color.white;
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        internal override void CopyFrom(Component other)
        {
            var o = (Renderer)other;
            enabled = o.enabled;
            material = new Material { color = o.material.color, mainTexture = o.material.mainTexture };
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        internal override void CopyFrom(Component other) => enabled = ((Collider)other).enabled;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name = "") { this.name = name; }
    }

    // Makes no sound; keeps what was played.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying;
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void Play() { isPlaying = true; played.Add(clip); }
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => played.Add(clip);

        internal override void CopyFrom(Component other)
        {
            var o = (AudioSource)other;
            clip = o.clip;
            volume = o.volume;
        }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1;

        internal override void CopyFrom(Component other)
        {
            color = ((Light)other).color;
            intensity = ((Light)other).intensity;
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
        internal override void CopyFrom(Component other) => text = ((TextMesh)other).text;
    }

    // A top-down camera: the screen point (x, y) is the world point (x, height, y).
    public class Camera : Behaviour
    {
        static Camera fallback;

        /// <summary>
        /// Any live object with a Camera counts here, whatever its tag, and when there is none a
        /// camera kept outside the scene is made once; Unity instead gives the first enabled camera
        /// tagged MainCamera, or null.
        /// </summary>
        public static Camera main =>
            (Camera)Host.Live().Find(g => g.GetComponent(typeof(Camera)) != null)?.GetComponent(typeof(Camera))
            ?? fallback ?? (fallback = (Camera)new GameObject("Main Camera", false, typeof(Camera)).GetComponent(typeof(Camera)));

        public Ray ScreenPointToRay(Vector3 p) => new Ray(new Vector3(p.x, transform.position.y, p.y), Vector3.down);
    }

    public static class Resources
    {
        // No art is shipped: a blank placeholder that carries the path it was asked for.
        public static Object Load(string path, Type type) => new Texture2D { name = path };
    }
}
