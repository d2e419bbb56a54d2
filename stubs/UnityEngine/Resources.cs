// Stand-in for UnityEngine.Resources and SceneManager. A prefab is the file
// Assets/Resources/<path>.xml under the working directory: a GameObject element with a name,
// optional position, scale and rotation ("x y z"), its components (elements named after their
// class, each attribute setting the public field or property of that name) and its child
// GameObject elements. A GameObject, Transform or component is given by its path inside the
// prefab ("." is the root); an array by items separated by commas.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();
        private static Dictionary<string, Type> componentTypes;

        /// <summary>
        /// Null when there is no such prefab, as in Unity.
        /// </summary>
        public static Object Load(string path)
        {
            GameObject prefab;
            if (loaded.TryGetValue(path, out prefab)) return prefab;
            string file = Path.Combine("Assets", "Resources", path + ".xml");
            if (!File.Exists(file)) return null;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(file);
            List<KeyValuePair<Component, XmlElement>> settings = new List<KeyValuePair<Component, XmlElement>>();
            EngineLoop.buildingAssets++;
            try
            {
                prefab = Build(doc.DocumentElement, null, settings);
                foreach (KeyValuePair<Component, XmlElement> s in settings)
                {
                    foreach (XmlAttribute a in s.Value.Attributes) Set(s.Key, a.Name, a.Value, prefab, file);
                }
            }
            finally
            {
                EngineLoop.buildingAssets--;
            }
            loaded[path] = prefab;
            return prefab;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Drops every cached prefab at once, so the next Load of a path builds a new
            // GameObject instead of returning the one callers may still hold; Unity unloads only
            // assets that nothing refers to, and does so asynchronously.
            loaded.Clear();
            return new AsyncOperation();
        }

        private static GameObject Build(XmlElement e, Transform parent, List<KeyValuePair<Component, XmlElement>> settings)
        {
            GameObject go = new GameObject(e.GetAttribute("name"));
            if (parent != null) go.transform.SetParentKeepLocal(parent);
            if (e.HasAttribute("position")) go.transform.localPosition = (Vector3)Convert(e.GetAttribute("position"), typeof(Vector3), null);
            if (e.HasAttribute("scale")) go.transform.localScale = (Vector3)Convert(e.GetAttribute("scale"), typeof(Vector3), null);
            if (e.HasAttribute("rotation")) go.transform.localEulerAngles = (Vector3)Convert(e.GetAttribute("rotation"), typeof(Vector3), null);
            foreach (XmlNode node in e.ChildNodes)
            {
                XmlElement child = node as XmlElement;
                if (child == null) continue;
                if (child.Name == "GameObject")
                {
                    Build(child, go.transform, settings);
                }
                else
                {
                    Component c = go.AddComponent(ComponentType(child.Name));
                    settings.Add(new KeyValuePair<Component, XmlElement>(c, child));
                }
            }
            return go;
        }

        private static Type ComponentType(string name)
        {
            if (componentTypes == null)
            {
                componentTypes = new Dictionary<string, Type>();
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try
                    {
                        types = assembly.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        types = e.Types;
                    }
                    foreach (Type t in types)
                    {
                        if (t != null && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) componentTypes[t.Name] = t;
                    }
                }
            }
            Type type;
            if (!componentTypes.TryGetValue(name, out type)) throw new ArgumentException("No component class named " + name);
            return type;
        }

        private static void Set(Component c, string member, string text, GameObject root, string file)
        {
            Type type = c.GetType();
            FieldInfo field = type.GetField(member, BindingFlags.Instance | BindingFlags.Public);
            if (field != null)
            {
                field.SetValue(c, Convert(text, field.FieldType, root));
                return;
            }
            PropertyInfo property = type.GetProperty(member, BindingFlags.Instance | BindingFlags.Public);
            if (property == null) throw new ArgumentException(file + ": " + type.Name + " has no member " + member);
            property.SetValue(c, Convert(text, property.PropertyType, root));
        }

        private static object Convert(string text, Type type, GameObject root)
        {
            if (type.IsArray)
            {
                string[] items = text.Trim().Length == 0 ? new string[0] : text.Split(',');
                Array array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) array.SetValue(Convert(items[i].Trim(), type.GetElementType(), root), i);
                return array;
            }
            if (type == typeof(string)) return text;
            if (type.IsEnum) return Enum.Parse(type, text);
            if (type == typeof(int)) return int.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(float)) return float.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(bool)) return bool.Parse(text);
            if (type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Color))
            {
                string[] p = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                float[] f = new float[4] { 0, 0, 0, 1 };
                for (int i = 0; i < p.Length; i++) f[i] = float.Parse(p[i], CultureInfo.InvariantCulture);
                if (type == typeof(Vector2)) return new Vector2(f[0], f[1]);
                if (type == typeof(Vector3)) return new Vector3(f[0], f[1], f[2]);
                return new Color(f[0], f[1], f[2], f[3]);
            }
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                Transform t = text == "." ? root.transform : root.transform.Find(text);
                if (t == null) throw new ArgumentException("No object at " + text + " in " + root.name);
                if (type == typeof(GameObject)) return t.gameObject;
                return t.gameObject.GetComponent(type);
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                Object asset = (Object)Activator.CreateInstance(type);
                asset.name = text;
                return asset;
            }
            throw new ArgumentException("Cannot read " + type.Name + " from " + text);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene is built at the end of the frame from the builder that the player registered.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            EngineLoop.LoadScene(sceneName);
            return new AsyncOperation();
        }
    }
}
