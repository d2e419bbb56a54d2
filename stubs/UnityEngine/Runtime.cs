// Stand-in for the Unity player's runtime: Time, Screen, Cursor, Application, PlayerPrefs (kept
// in a file in the working directory), Debug, LayerMask, AudioSource, 2D colliders, and the
// frame loop (EngineLoop) that wakes, starts, updates, collides and destroys objects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Every frame is 1/60 s of game time.
        /// </summary>
        public static float deltaTime
        {
            // Unity's deltaTime is the measured length of the last frame, scaled by
            // Time.timeScale; here it never varies, whatever the real frame rate.
            get { return 1f / 60f; }
        }
    }

    public enum CursorLockMode
    {
        None,
        Locked,
        Confined
    }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState = CursorLockMode.None;
    }

    public static class Screen
    {
        /// <summary>
        /// Width and height start at a fixed 800 by 600 and change only through SetResolution,
        /// where Unity reports the real window size through read-only properties.
        /// </summary>
        public static int width = 800;
        public static int height = 600;
        public static bool fullScreen;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // Takes effect at once, so Screen.width reads the new value in the same frame; Unity
            // applies a resolution change only after the current frame ends.
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Application
    {
        public static bool isQuitting;

        public static void Quit()
        {
            // Prints a line and sets the flag that the player loop checks, so the running frame
            // still finishes; Unity sends OnApplicationQuit to behaviours, which this stub never
            // does.
            Console.WriteLine("Application.Quit");
            isQuitting = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("Debug.Log: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine("Exception: " + exception);
        }
    }

    public struct LayerMask
    {
        private int mask;

        public static implicit operator int(LayerMask m)
        {
            return m.mask;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { mask = value };
        }

        private static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "ui2" };

        public static int GetMask(params string[] layerNames)
        {
            int result = 0;
            foreach (string layerName in layerNames)
            {
                int index = Array.IndexOf(layers, layerName);
                if (index >= 0) result |= 1 << index;
            }
            return result;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// The file that keeps the values between runs, in the working directory.
        /// </summary>
        public const string FileName = "PlayerPrefs.txt";
        private static Dictionary<string, string> values;

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FileName))
                    {
                        foreach (string line in File.ReadAllLines(FileName))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
                        }
                    }
                }
                return values;
            }
        }

        /// <summary>
        /// Forgets what was read, so the next call reads the file again, as a new run would.
        /// </summary>
        public static void Reload()
        {
            values = null;
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in Values)
            {
                lines.Add(Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value));
            }
            File.WriteAllLines(FileName, lines);
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
            Save();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value;
            int result;
            return Values.TryGetValue(key, out value) && int.TryParse(value, out result) ? result : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString();
            // Each SetInt, SetString and DeleteKey rewrites the whole file at once, while Unity
            // keeps changes in memory until Save or a normal quit.
            Save();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Plays nothing: it only carries its clip, whose name the screen shows.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
    }

    /// <summary>
    /// Carries nothing and simulates nothing, with no velocity, gravity or pushing apart as in
    /// Unity; its only effect is to let Collide report a pair that includes its object.
    /// </summary>
    public class Rigidbody2D : Component
    {
    }

    public class Collider2D : Behaviour
    {
        /// <summary>
        /// There is no isTrigger, so every box collides and no OnTriggerEnter2D is ever sent,
        /// unlike Unity.
        /// </summary>
        public Vector2 offset;
    }

    /// <summary>
    /// A box of size (in the object's own units) around its position, tested without rotation.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;
    }

    public class Collision2D
    {
        internal Collision2D(GameObject other)
        {
            gameObject = other;
        }

        /// <summary>
        /// Only the other object is given; Unity's Collision2D also offers the collider, the
        /// contacts and the relative velocity.
        /// </summary>
        public GameObject gameObject { get; private set; }
    }

    /// <summary>
    /// Has no isDone, progress or allowSceneActivation, unlike Unity's, so callers can only ignore
    /// it.
    /// </summary>
    public class AsyncOperation
    {
    }

    /// <summary>
    /// The frame loop that the player program drives: one Step is one frame.
    /// </summary>
    public static class EngineLoop
    {
        private class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float time;
        }

        internal static int buildingAssets;
        private static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<Object> pendingDestroy = new List<Object>();
        private static readonly List<Invocation> invokes = new List<Invocation>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static readonly Dictionary<Collider2D, int> colliderIds = new Dictionary<Collider2D, int>(ReferenceEqualityComparer.Instance);
        private static HashSet<long> contacts = new HashSet<long>();
        private static int nextColliderId;
        private static string sceneToLoad;

        /// <summary>
        /// Exceptions thrown by the game's messages; Unity logs them and goes on, and so does this.
        /// </summary>
        public static readonly List<Exception> errors = new List<Exception>();
        public static string activeScene;

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        internal static void AddRoot(GameObject go)
        {
            if (!roots.Contains(go)) roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go)
        {
            roots.Remove(go);
        }

        public static IEnumerable<GameObject> Roots()
        {
            return roots.ToArray();
        }

        internal static List<GameObject> AllSceneObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in roots) Collect(root, all);
            return all;
        }

        private static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, all);
        }

        private static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            string key = type.FullName + "." + name + "/" + parameterCount;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == parameterCount)
                    {
                        found = m;
                        break;
                    }
                }
            }
            methods[key] = found;
            return found;
        }

        /// <summary>
        /// Sends a message as Unity does: an exception is logged and the frame goes on.
        /// </summary>
        internal static void Send(MonoBehaviour target, string name, params object[] args)
        {
            MethodInfo m = FindMethod(target.GetType(), name, args.Length);
            // A name with no matching method is skipped silently, so an Invoke of a misspelt
            // method does nothing, where Unity logs an error that the method could not be called.
            if (m == null) return;
            try
            {
                // A message declared as IEnumerator, such as a coroutine Start, only returns its
                // enumerator here, and that is dropped, so none of its body runs; Unity runs such
                // a Start as a coroutine.
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                errors.Add(e.InnerException);
                Debug.LogException(e.InnerException);
            }
        }

        internal static void Awake(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb.awoken) return;
            mb.awoken = true;
            Send(mb, "Awake");
        }

        internal static void Wake(GameObject go)
        {
            if (!go.active) return;
            foreach (Component c in go.components.ToArray()) Awake(c);
            foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time)
        {
            invokes.Add(new Invocation { target = target, method = method, time = time });
        }

        /// <summary>
        /// A deep copy in the scene; references inside the copied hierarchy point into the copy.
        /// Awake runs once the whole copy exists.
        /// </summary>
        internal static GameObject Instantiate(GameObject source, Vector3 position, Quaternion rotation)
        {
            if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            buildingAssets++;
            GameObject copy;
            try
            {
                copy = Clone(source, map);
            }
            finally
            {
                buildingAssets--;
            }
            foreach (Object o in map.Values)
            {
                if (o is GameObject g) g.isAsset = false;
                else if (!(o is Transform)) Remap(o, map);
            }
            copy.name = source.name + "(Clone)";
            AddRoot(copy);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Wake(copy);
            return copy;
        }

        private static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.active = source.active;
            copy.transform.CopyLocalFrom(source.transform);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component cc = (Component)c.ShallowCopy();
                cc.go = copy;
                if (cc is MonoBehaviour mb)
                {
                    mb.awoken = false;
                    mb.started = false;
                }
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
            {
                Clone(child.gameObject, map).transform.SetParentKeepLocal(copy.transform);
            }
            return copy;
        }

        private static void Remap(Object o, Dictionary<Object, Object> map)
        {
            for (Type t = o.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(o);
                    if (value is Object reference)
                    {
                        Object mapped;
                        if (map.TryGetValue(reference, out mapped)) f.SetValue(o, mapped);
                    }
                    else if (value is Array array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        Array copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            Object item = copy.GetValue(i) as Object;
                            Object mapped;
                            if (!ReferenceEquals(item, null) && map.TryGetValue(item, out mapped)) copy.SetValue(mapped, i);
                        }
                        f.SetValue(o, copy);
                    }
                }
            }
        }

        /// <summary>
        /// Destruction happens at the end of the frame, as in Unity.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !obj.destroyed && !pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
        }

        private static void ProcessDestroy()
        {
            while (pendingDestroy.Count > 0)
            {
                Object obj = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                if (obj.destroyed) continue;
                if (obj is GameObject go)
                {
                    DestroyTree(go);
                    if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                    else RemoveRoot(go);
                }
                else if (obj is Component c)
                {
                    DestroyComponent(c);
                    c.gameObject.components.Remove(c);
                }
                else
                {
                    obj.destroyed = true;
                }
            }
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) DestroyComponent(c);
            go.destroyed = true;
            foreach (Transform child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
        }

        private static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            // No OnDisable is sent before OnDestroy, as Unity does for an enabled behaviour.
            if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
            c.destroyed = true;
        }

        internal static void LoadScene(string name)
        {
            sceneToLoad = name;
        }

        private static void BuildScene(string name)
        {
            sceneToLoad = null;
            foreach (GameObject root in roots.ToArray())
            {
                KeepMarked(root);
            }
            foreach (GameObject root in roots.ToArray())
            {
                if (!root.dontDestroyOnLoad) Destroy(root);
            }
            ProcessDestroy();
            activeScene = name;
            scenes[name]();
        }

        /// <summary>
        /// What DontDestroyOnLoad marked is taken out of the scene before it is cleared.
        /// </summary>
        private static void KeepMarked(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.dontDestroyOnLoad) child.parent = null;
                else KeepMarked(child.gameObject);
            }
        }

        /// <summary>
        /// Loads a registered scene at once, as the player does with the first scene.
        /// </summary>
        public static void StartScene(string name)
        {
            BuildScene(name);
        }

        /// <summary>
        /// Ends everything, kept objects too, as a new run of the player would start.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray()) Destroy(root);
            ProcessDestroy();
            roots.Clear();
            invokes.Clear();
            contacts.Clear();
            colliderIds.Clear();
            errors.Clear();
            sceneToLoad = null;
            Input.Clear();
            Resources.UnloadUnusedAssets();
            PlayerPrefs.Reload();
            Screen.SetResolution(800, 600, false);
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            Application.isQuitting = false;
        }

        /// <summary>
        /// One frame: input, Start, collisions, Update, Invoke, then destruction and scene loads.
        /// </summary>
        public static void Step()
        {
            Input.NewFrame();
            bool started = true;
            while (started)
            {
                started = false;
                foreach (MonoBehaviour mb in Behaviours())
                {
                    if (mb.awoken && !mb.started && !mb.destroyed)
                    {
                        mb.started = true;
                        started = true;
                        Send(mb, "Start");
                    }
                }
            }
            Collide();
            // Only Update is sent; FixedUpdate and LateUpdate, which Unity also calls, are never
            // sent by this loop.
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.started && !mb.destroyed && mb.gameObject.activeInHierarchy) Send(mb, "Update");
            }
            RunInvokes();
            ProcessDestroy();
            if (sceneToLoad != null) BuildScene(sceneToLoad);
        }

        private static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in AllSceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour mb && mb.enabled) list.Add(mb);
                }
            }
            return list;
        }

        private static void RunInvokes()
        {
            foreach (Invocation call in invokes.ToArray())
            {
                if (call.target.destroyed)
                {
                    invokes.Remove(call);
                    continue;
                }
                call.time -= Time.deltaTime;
                if (call.time <= 0.0001f)
                {
                    invokes.Remove(call);
                    Send(call.target, call.method);
                }
            }
        }

        private static int IdOf(Collider2D c)
        {
            int id;
            if (!colliderIds.TryGetValue(c, out id))
            {
                id = ++nextColliderId;
                colliderIds[c] = id;
            }
            return id;
        }

        /// <summary>
        /// Overlapping boxes, where at least one of the two objects has a Rigidbody2D, get
        /// OnCollisionEnter2D, then OnCollisionStay2D while they overlap, then OnCollisionExit2D.
        /// </summary>
        private static void Collide()
        {
            List<BoxCollider2D> boxes = new List<BoxCollider2D>();
            foreach (GameObject go in AllSceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                // Each object takes part with one box at most, the first one found, and that box
                // must itself be enabled; Unity tests every collider on the object.
                BoxCollider2D box = go.GetComponent<BoxCollider2D>();
                if (box != null && box.enabled) boxes.Add(box);
            }
            HashSet<long> now = new HashSet<long>();
            Dictionary<long, BoxCollider2D[]> pairs = new Dictionary<long, BoxCollider2D[]>();
            Vector3[] min = new Vector3[boxes.Count];
            Vector3[] max = new Vector3[boxes.Count];
            for (int i = 0; i < boxes.Count; i++)
            {
                Transform t = boxes[i].transform;
                Vector3 scale = t.lossyScale;
                Vector3 center = t.position + new Vector3(boxes[i].offset.x * scale.x, boxes[i].offset.y * scale.y, 0);
                Vector3 half = new Vector3(Math.Abs(boxes[i].size.x * scale.x) / 2, Math.Abs(boxes[i].size.y * scale.y) / 2, 0);
                min[i] = center - half;
                max[i] = center + half;
            }
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (a.gameObject.GetComponent<Rigidbody2D>() == null && b.gameObject.GetComponent<Rigidbody2D>() == null) continue;
                    if (min[i].x > max[j].x || min[j].x > max[i].x || min[i].y > max[j].y || min[j].y > max[i].y) continue;
                    int ia = IdOf(a), ib = IdOf(b);
                    long key = ia < ib ? ((long)ia << 32) | (uint)ib : ((long)ib << 32) | (uint)ia;
                    now.Add(key);
                    pairs[key] = new[] { a, b };
                }
            }
            foreach (KeyValuePair<long, BoxCollider2D[]> pair in pairs)
            {
                string message = contacts.Contains(pair.Key) ? "OnCollisionStay2D" : "OnCollisionEnter2D";
                Tell(pair.Value[0].gameObject, pair.Value[1].gameObject, message);
                Tell(pair.Value[1].gameObject, pair.Value[0].gameObject, message);
            }
            foreach (long key in contacts)
            {
                if (now.Contains(key)) continue;
                BoxCollider2D a = null, b = null;
                foreach (KeyValuePair<Collider2D, int> kv in colliderIds)
                {
                    if (kv.Value == (int)(key >> 32)) a = (BoxCollider2D)kv.Key;
                    if (kv.Value == (int)(key & 0xffffffff)) b = (BoxCollider2D)kv.Key;
                }
                if (a == null || b == null) continue;
                Tell(a.gameObject, b.gameObject, "OnCollisionExit2D");
                Tell(b.gameObject, a.gameObject, "OnCollisionExit2D");
            }
            contacts = now;
            foreach (Collider2D c in new List<Collider2D>(colliderIds.Keys))
            {
                if (c.destroyed) colliderIds.Remove(c);
            }
        }

        private static void Tell(GameObject to, GameObject other, string message)
        {
            Collision2D collision = new Collision2D(other);
            foreach (Component c in to.components.ToArray())
            {
                // Disabled behaviours get no collision messages here, while Unity sends them to
                // disabled MonoBehaviours too.
                if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed && mb.started) Send(mb, message, collision);
            }
        }
    }
}
