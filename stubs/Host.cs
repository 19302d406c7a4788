// Stand-in for the Unity engine: the player loop, the scene and the prefabs. Not Unity's API;
// what the host (the example and the tests) drives in place of the engine. See ../shared/HOST.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        // The scene list: GameMenu at 2 and Level at 7, as the game's numbers expect.
        public static string[] Scenes = { "DralaTraSplash", "GameSplash", "GameMenu", "GameWon", "LevelWon", "LevelLost", "HighScores", "Level",
            "BonusLevel1", "BonusLevel2", "BonusLevel3", "BonusLevel4", "BonusLevel5" };

        // Where the player's preferences and log are kept between runs.
        public static string UserFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Cabby");

        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        internal static bool sceneEnding;

        // Starts over with an empty scene, at time 0, with the preferences read anew from userFolder.
        public static void Reset(string userFolder, string dataPath)
        {
            UserFolder = userFolder;
            Application.dataPath = dataPath;
            PlayerPrefs.Forget();
            EndScene();
            Time.time = 0;
            Application.loadedLevelName = "";
            Application.loadedLevel = -1;
            Application.quitRequested = false;
            Input.Reset();
        }

        // An object kept out of the scene for scripts to Instantiate: Find does not see it and it is not run.
        public static GameObject Prefab(string name, params Type[] components) => new GameObject(name, false, components);

        internal static void Register(GameObject g)
        {
            g.inScene = true;
            scene.Add(g);
        }

        internal static List<GameObject> Live() => new List<GameObject>(scene);

        // Runs one frame: Start for new scripts, FixedUpdate and Update, due coroutines, then due destroys.
        // Returns false once a LoadLevel has ended the scene.
        public static bool Frame(float deltaTime = 0.02f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour s in scripts)
                if (!s.started)
                {
                    s.started = true;
                    if (Call(s, "Start") is IEnumerator e) StartCoroutine(s, e);
                }
            foreach (MonoBehaviour s in scripts)
            {
                // FixedUpdate runs exactly once per frame with the frame's deltaTime, unlike
                // Unity, which runs it zero or more times per frame on its own fixed timestep.
                Call(s, "FixedUpdate");
                Call(s, "Update");
            }
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && (c.waitingFor == null || c.waitingFor.done) && Time.time >= c.resumeAt - 1e-4f)
                    Step(c);
            coroutines.RemoveAll(c => c.done);
            foreach (var d in destroys.ToArray())
                if (d.at <= Time.time + 1e-4f) { destroys.Remove(d); Remove(d.obj); }
            Input.EndFrame();
            if (!sceneEnding) return true;
            EndScene();
            return false;
        }

        // Runs frames for that much game time, or until the scene ends.
        public static bool Run(float seconds, float deltaTime = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += deltaTime)
                if (!Frame(deltaTime)) return false;
            return true;
        }

        static void EndScene()
        {
            foreach (GameObject g in scene) g.destroyed = true;
            scene.Clear();
            coroutines.Clear();
            destroys.Clear();
            sceneEnding = false;
        }

        static List<MonoBehaviour> Scripts()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject g in Live())
                foreach (Component c in g.components)
                    if (c is MonoBehaviour m) list.Add(m);
            return list;
        }

        static object Call(MonoBehaviour s, string method) =>
            s.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(s, null);

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        // Runs a coroutine to its next yield; it stops with its object.
        static void Step(Coroutine c)
        {
            if (c.owner.gameObject.destroyed || !c.routine.MoveNext()) { c.done = true; return; }
            object y = c.routine.Current;
            c.waitingFor = y as Coroutine;
            c.resumeAt = Time.time + (y is WaitForSeconds w ? w.seconds : 1e-3f);
        }

        internal static void Destroy(Object obj, float t) => destroys.Add((obj, Time.time + t));

        static void Remove(Object obj)
        {
            if (obj is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
                g.destroyed = true;
                scene.Remove(g);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        // Instantiate: a deep copy of the object and its children, with its scripts' field values; references
        // to the copied objects and components are pointed at their copies.
        internal static GameObject Copy(GameObject source, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>();
            GameObject copy = CopyTree(source, map, position - source.transform.position);
            copy.transform.rotation = rotation;
            foreach (var pair in map)
                if (pair.Key is MonoBehaviour original)
                    for (Type t = original.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            object v = f.GetValue(original);
                            f.SetValue(pair.Value, v != null && map.TryGetValue(v, out object mapped) ? mapped : v);
                        }
            return copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map, Vector3 offset)
        {
            var copy = new GameObject(source.name, true) { tag = source.tag };
            map[source] = copy;
            foreach (Component c in source.components)
            {
                Component made = copy.GetComponent(c.GetType()) is Component existing && existing.GetType() == c.GetType()
                    ? existing : copy.AddComponent(c.GetType());
                made.CopyFrom(c);
                map[c] = made;
            }
            copy.transform.position = source.transform.position + offset;
            copy.transform.rotation = source.transform.rotation;
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, map, offset).transform.parent = copy.transform;
            return copy;
        }
    }
}
