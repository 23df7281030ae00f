// Stand-in for the Unity engine's player loop and scene loading (Unity is not rebuilt here), and
// the host side that a program or test drives it with: frames, taps, typing, keys and the mouse.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// Runs an imitation of Unity's player loop. Loader builds GameObjects from scene and prefab
    /// JSON, and World wakes them, steps frames, and carries out destruction and scene loads. Host
    /// drives all of this by setting Input fields and calling frames. The state lives in static
    /// lists shared by these classes. Host.Start clears pending invokes, the clock and the held
    /// mouse before it loads a scene. Press flags that the host sets stay up for exactly one frame,
    /// because Frame clears them at its end.
    /// </summary>
    internal static class World
    {
        internal class Call
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float repeat;
        }

        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<Call> s_Invokes = new List<Call>();
        internal static readonly List<(Object obj, double due)> s_DestroyQueue = new List<(Object, double)>();
        internal static int s_Building;
        internal static double s_Time;
        internal static string s_PendingScene;
        static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();

        internal static Component Attach(GameObject go, Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.m_GameObject = go;
            go.m_Components.Add(component);
            return component;
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            behaviour.m_Awoken = true;
            // Unlike Unity, no OnEnable follows Awake here.
            Send(behaviour, "Awake");
        }

        /// <summary>
        /// Runs Awake on every component of the active subtree that has not had it yet.
        /// </summary>
        internal static void Awaken(GameObject go)
        {
            if (s_Building > 0 || !go.m_InWorld || go.m_Destroyed || !go.activeInHierarchy)
            {
                return;
            }
            foreach (var component in go.m_Components.ToArray())
            {
                if (component is MonoBehaviour behaviour && !behaviour.m_Awoken && !behaviour.m_Destroyed)
                {
                    Wake(behaviour);
                }
            }
            foreach (var child in go.transform.m_Children.ToArray())
            {
                Awaken(child.gameObject);
            }
        }

        /// <summary>
        /// Calls a message method by name; an exception is logged as Unity logs it and play goes on.
        /// </summary>
        internal static void Send(MonoBehaviour target, string method)
        {
            var type = target.GetType();
            if (!s_Methods.TryGetValue((type, method), out var info))
            {
                for (var t = type; t != null && info == null; t = t.BaseType)
                {
                    info = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                s_Methods[(type, method)] = info;
            }
            if (info == null)
            {
                return;
            }
            try
            {
                info.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.m_Children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (var component in go.m_Components.ToArray())
                {
                    DestroyNow(component);
                }
                go.m_Destroyed = true;
                go.transform.m_Destroyed = true;
                go.transform.m_Parent?.m_Children.Remove(go.transform);
                s_Objects.Remove(go);
                return;
            }
            if (obj is Component c)
            {
                c.gameObject.m_Components.Remove(c);
            }
            obj.m_Destroyed = true;
            if (obj is MonoBehaviour behaviour)
            {
                s_Invokes.RemoveAll(call => call.target == behaviour);
                if (behaviour.m_Awoken)
                {
                    // Unity sends OnDisable before OnDestroy to an enabled behaviour; here only
                    // OnDestroy is sent, and only to a behaviour that has had Awake.
                    Send(behaviour, "OnDestroy");
                }
            }
        }

        static bool Live(MonoBehaviour b) => !b.m_Destroyed && b.enabled && b.gameObject.activeInHierarchy;

        static List<MonoBehaviour> Behaviours() => s_Objects.ToArray()
            .Where(go => go.activeInHierarchy)
            .SelectMany(go => go.m_Components.OfType<MonoBehaviour>())
            .Where(b => b.m_Awoken && b.enabled).ToList();

        /// <summary>
        /// One frame: Start, Update, due Invokes, LateUpdate, then destruction and a scene load. A
        /// script added during the frame joins in the next one.
        /// </summary>
        internal static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            s_Time += deltaTime;
            var behaviours = Behaviours();
            foreach (var b in behaviours.Where(b => !b.m_Started && Live(b)))
            {
                b.m_Started = true;
                Send(b, "Start");
            }
            foreach (var b in behaviours.Where(Live))
            {
                Send(b, "Update");
            }
            foreach (var call in s_Invokes.Where(call => call.due <= s_Time + 1e-6).ToList())
            {
                if (call.repeat < 0)
                {
                    s_Invokes.Remove(call);
                }
                else
                {
                    call.due += call.repeat;
                }
                if (!call.target.m_Destroyed)
                {
                    Send(call.target, call.method);
                }
            }
            foreach (var b in behaviours.Where(Live))
            {
                Send(b, "LateUpdate");
            }
            foreach (var item in s_DestroyQueue.Where(item => item.due <= s_Time + 1e-6).ToList())
            {
                s_DestroyQueue.Remove(item);
                DestroyNow(item.obj);
            }
            if (s_PendingScene != null)
            {
                LoadScene(s_PendingScene);
            }
            Input.s_MouseDown = false;
            Input.s_MouseUp = false;
            Input.s_KeysDown.Clear();
        }

        /// <summary>
        /// Destroys every scene object, then builds Scenes/name.json: all objects exist before any
        /// Awake.
        /// </summary>
        internal static void LoadScene(string scene)
        {
            s_PendingScene = null;
            // Every root object is destroyed, including any that Unity would keep through
            // DontDestroyOnLoad.
            foreach (var go in s_Objects.Where(go => go.transform.parent == null).ToList())
            {
                DestroyNow(go);
            }
            s_DestroyQueue.Clear();
            // A missing scene file throws here, and the exception leaves Frame; Unity instead logs
            // an error that the scene cannot be loaded.
            var doc = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Scenes", scene + ".json")));
            var roots = new List<GameObject>();
            s_Building++;
            try
            {
                foreach (var node in doc.RootElement.EnumerateArray())
                {
                    roots.Add(Loader.Build(node, null, true, "GameObject"));
                }
            }
            finally
            {
                s_Building--;
            }
            foreach (var root in roots)
            {
                Awaken(root);
            }
        }
    }

    /// <summary>
    /// Builds objects and assets from their JSON text and finds script classes by name.
    /// </summary>
    internal static class Loader
    {
        /// <summary>
        /// The game's own scripts assembly, which the engine loads as Unity loads its scripts.
        /// </summary>
        const string GameAssembly = "Game";

        internal static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { IncludeFields = true, Converters = { new Vector3Converter() } };
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        internal static GameObject Build(JsonElement node, Transform parent, bool inWorld, string defaultName)
        {
            var go = new GameObject(node.TryGetProperty("name", out var n) ? n.GetString() : defaultName, inWorld);
            go.m_Source = node;
            if (node.TryGetProperty("tag", out var tag))
            {
                go.tag = tag.GetString();
            }
            if (node.TryGetProperty("active", out var active))
            {
                go.m_Active = active.GetBoolean();
            }
            go.transform.SetParent(parent, false);
            if (node.TryGetProperty("position", out var position))
            {
                go.transform.localPosition = position.Deserialize<Vector3>(s_Options);
            }
            if (node.TryGetProperty("rotation", out var rotation))
            {
                go.transform.localRotation = Quaternion.Euler(rotation.Deserialize<Vector3>(s_Options));
            }
            if (node.TryGetProperty("scale", out var scale))
            {
                go.transform.localScale = scale.Deserialize<Vector3>(s_Options);
            }
            if (node.TryGetProperty("components", out var components))
            {
                foreach (var component in components.EnumerateObject())
                {
                    Populate(World.Attach(go, FindType(component.Name)), component.Value);
                }
            }
            if (node.TryGetProperty("children", out var children))
            {
                foreach (var child in children.EnumerateArray())
                {
                    Build(child, go.transform, inWorld, "GameObject");
                }
            }
            return go;
        }

        /// <summary>
        /// Sets each public field or property named in the JSON object.
        /// </summary>
        internal static void Populate(object target, JsonElement fields)
        {
            var type = target.GetType();
            foreach (var p in fields.EnumerateObject())
            {
                var field = type.GetField(p.Name, BindingFlags.Public | BindingFlags.Instance);
                var property = type.GetProperty(p.Name, BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                {
                    field.SetValue(target, p.Value.Deserialize(field.FieldType, s_Options));
                }
                else if (property != null && property.CanWrite)
                {
                    property.SetValue(target, p.Value.Deserialize(property.PropertyType, s_Options));
                }
            }
        }

        internal static Type FindType(string name)
        {
            if (s_Types.TryGetValue(name, out var found))
            {
                return found;
            }
            for (int pass = 0; pass < 2; pass++)
            {
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (assembly != typeof(Object).Assembly && !assembly.GetReferencedAssemblies().Any(a => a.Name == "UnityEngine"))
                    {
                        continue;
                    }
                    var type = assembly.GetTypes().FirstOrDefault(t => t.Name == name && typeof(Object).IsAssignableFrom(t));
                    if (type != null)
                    {
                        return s_Types[name] = type;
                    }
                }
                Assembly.Load(GameAssembly);
            }
            throw new InvalidOperationException("No script class named " + name);
        }

        /// <summary>
        /// Resources/path as a prefab, a ScriptableObject, a clip, a sprite or a material; null when
        /// there is none.
        /// </summary>
        internal static Object LoadAsset(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string name = Path.GetFileName(path);
            if (File.Exists(file + ".prefab.json"))
            {
                return Build(JsonDocument.Parse(File.ReadAllText(file + ".prefab.json")).RootElement, null, false, name);
            }
            if (File.Exists(file + ".asset.json"))
            {
                var root = JsonDocument.Parse(File.ReadAllText(file + ".asset.json")).RootElement;
                var asset = (Object)Activator.CreateInstance(FindType(root.GetProperty("m_Script").GetString()));
                Populate(asset, root);
                asset.name = name;
                return asset;
            }
            if (File.Exists(file + ".wav"))
            {
                return new AudioClip { name = name, length = WavLength(File.ReadAllBytes(file + ".wav")) };
            }
            if (File.Exists(file + ".png"))
            {
                return new Sprite { name = name };
            }
            if (File.Exists(file + ".mat"))
            {
                return new Material { name = name };
            }
            return null;
        }

        /// <summary>
        /// Seconds of sound: the data chunk's size over the fmt chunk's byte rate.
        /// </summary>
        static float WavLength(byte[] wav)
        {
            int byteRate = 0;
            int dataSize = 0;
            for (int pos = 12; pos + 8 <= wav.Length; pos += 8 + BitConverter.ToInt32(wav, pos + 4) + (BitConverter.ToInt32(wav, pos + 4) & 1))
            {
                string id = System.Text.Encoding.ASCII.GetString(wav, pos, 4);
                if (id == "fmt ")
                {
                    byteRate = BitConverter.ToInt32(wav, pos + 16);
                }
                else if (id == "data")
                {
                    dataSize = BitConverter.ToInt32(wav, pos + 4);
                }
            }
            return byteRate > 0 ? (float)dataSize / byteRate : 0f;
        }

        /// <summary>
        /// Vectors are written [x, y, z] in prefab and scene files.
        /// </summary>
        class Vector3Converter : JsonConverter<Vector3>
        {
            public override Vector3 Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            {
                var a = JsonSerializer.Deserialize<float[]>(ref reader);
                return new Vector3(a[0], a[1], a.Length > 2 ? a[2] : 0);
            }

            public override void Write(Utf8JsonWriter writer, Vector3 value, JsonSerializerOptions options)
            {
                // JsonUtility and PlayerPrefs share these options, so they too write a Vector3 as
                // an array, where Unity's JsonUtility writes an object with x, y and z.
                JsonSerializer.Serialize(writer, new[] { value.x, value.y, value.z });
            }
        }
    }

    /// <summary>
    /// The host's part, which Unity's player does on a device: load the first scene, run frames and
    /// feed input. Used by stubs/Player and by the tests.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// Each frame advances the clock by exactly 1/60 s, where Unity's deltaTime follows the
        /// real time that has passed.
        /// </summary>
        public const float FrameLength = 1f / 60f;

        /// <summary>
        /// Ends whatever runs and loads the scene anew at time 0. Scripts run under the machine's
        /// culture, as on a device.
        /// </summary>
        public static void Start(string scene)
        {
            World.s_Invokes.Clear();
            World.s_Time = 0;
            Input.s_MouseHeld = false;
            World.LoadScene(scene);
        }

        public static void Frame()
        {
            World.Frame(FrameLength);
        }

        public static void Wait(float seconds)
        {
            for (int i = Mathf.RoundToInt(seconds / FrameLength); i > 0; i--)
            {
                Frame();
            }
        }

        static T Active<T>(string name) where T : Component => World.s_Objects.ToArray()
            .Where(go => go.name == name && go.activeInHierarchy)
            .Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);

        /// <summary>
        /// Taps the active Button of that name; false when there is none.
        /// </summary>
        public static bool Tap(string name)
        {
            var button = Active<Button>(name);
            if (button == null || !button.enabled)
            {
                return false;
            }
            World.Guard(button.onClick.Invoke);
            return true;
        }

        public static bool Type(string name, string text)
        {
            var field = Active<InputField>(name);
            if (field == null)
            {
                return false;
            }
            field.text = text;
            return true;
        }

        /// <summary>
        /// Holds the key down for one frame.
        /// </summary>
        public static void Key(KeyCode key)
        {
            Input.s_KeysDown.Add(key);
            Frame();
        }

        /// <summary>
        /// Presses the mouse at from, moves it to to over a few frames, then releases it.
        /// </summary>
        public static void Drag(Vector2 from, Vector2 to, int steps = 5)
        {
            Input.s_MousePosition = from;
            Input.s_MouseDown = Input.s_MouseHeld = true;
            Frame();
            for (int i = 1; i <= steps; i++)
            {
                Input.s_MousePosition = Vector3.Lerp(from, to, (float)i / steps);
                Frame();
            }
            Input.s_MouseHeld = false;
            Input.s_MouseUp = true;
            Frame();
        }
    }
}
