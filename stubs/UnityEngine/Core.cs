// Stand-in for the Unity engine's object model (Unity is not rebuilt here): objects, components,
// the transform hierarchy and the script life cycle, with Unity's documented meaning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_Destroyed;

        public virtual string name { get; set; }

        static bool Dead(Object o) => ReferenceEquals(o, null) || o.m_Destroyed;

        /// <summary>
        /// A destroyed object compares equal to null, as in Unity.
        /// </summary>
        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Destroys the object at the end of the frame in which t seconds have passed.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            World.s_DestroyQueue.Add((obj, World.s_Time + t));
        }

        public static void DestroyImmediate(Object obj)
        {
            World.DestroyNow(obj);
        }

        /// <summary>
        /// Clones a prefab or scene object under parent, keeping its local pose.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            if (Dead(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            // Only a GameObject can be cloned here: a component passed as original throws
            // InvalidCastException, whereas Unity clones the component's object and returns the
            // matching component of the clone.
            var source = (GameObject)(Object)original;
            World.s_Building++;
            GameObject clone;
            try
            {
                clone = Loader.Build(source.m_Source, parent, true, source.name);
                clone.name = source.name + "(Clone)";
            }
            finally
            {
                World.s_Building--;
            }
            World.Awaken(clone);
            return (T)(Object)clone;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool m_Active = true;
        internal readonly bool m_InWorld;
        internal readonly List<Component> m_Components = new List<Component>();
        /// <summary>
        /// The prefab or scene text this object was built from, which Instantiate builds again.
        /// </summary>
        internal JsonElement m_Source;

        public GameObject(string name = "New Game Object") : this(name, true)
        {
        }

        internal GameObject(string name, bool inWorld)
        {
            this.name = name;
            transform = new Transform(this);
            m_InWorld = inWorld;
            if (inWorld)
            {
                World.s_Objects.Add(this);
            }
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => m_Active;
        public bool activeInHierarchy => m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            m_Active = value;
            World.Awaken(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// Awake runs at once when the object is active, else on its first activation.
        /// </summary>
        public Component AddComponent(Type type)
        {
            var component = World.Attach(this, type);
            if (component is MonoBehaviour behaviour && World.s_Building == 0 && m_InWorld && activeInHierarchy)
            {
                World.Wake(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            if (transform is T t)
            {
                return t;
            }
            foreach (var component in m_Components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        /// <summary>
        /// This object's and its active descendants' components of type T; none when inactive.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            Collect(transform, list);
            return list.ToArray();
        }

        static void Collect<T>(Transform t, List<T> list)
        {
            if (!t.gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (var component in t.gameObject.m_Components)
            {
                if (component is T found)
                {
                    list.Add(found);
                }
            }
            foreach (Transform child in t)
            {
                Collect(child, list);
            }
        }

        /// <summary>
        /// The first active object in the scene with that name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (var go in World.s_Objects)
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject.transform;

        public override string name
        {
            get { return m_GameObject.name; }
            set { m_GameObject.name = value; }
        }

        public string tag
        {
            get { return m_GameObject.tag; }
            set { m_GameObject.tag = value; }
        }

        public bool CompareTag(string value) => m_GameObject.tag == value;
        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Started;

        /// <summary>
        /// Calls the method of that name (private too) after time seconds of game time.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            World.s_Invokes.Add(new World.Call { target = this, method = methodName, due = World.s_Time + time, repeat = -1 });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            World.s_Invokes.Add(new World.Call { target = this, method = methodName, due = World.s_Time + time, repeat = repeatRate });
        }

        /// <summary>
        /// Drops this behaviour's pending calls of that name.
        /// </summary>
        public void CancelInvoke(string methodName)
        {
            World.s_Invokes.RemoveAll(call => call.target == this && call.method == methodName);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal Transform(GameObject gameObject)
        {
            m_GameObject = gameObject;
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        /// <summary>
        /// With worldPositionStays the world pose is kept; otherwise the local one.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            m_Parent?.m_Children.Remove(this);
            m_Parent = newParent;
            newParent?.m_Children.Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                localScale = newParent == null ? worldScale : Divide(worldScale, newParent.lossyScale);
            }
            World.Awaken(gameObject);
        }

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition); }
            set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
            set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale => m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale);

        public Vector3 TransformPoint(Vector3 point)
        {
            var local = localRotation * Vector3.Scale(localScale, point) + localPosition;
            return m_Parent == null ? local : m_Parent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            var local = m_Parent == null ? point : m_Parent.InverseTransformPoint(point);
            return Divide(Quaternion.Inverse(localRotation) * (local - localPosition), localScale);
        }

        /// <summary>
        /// Moves in the object's own axes.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        public int childCount => m_Children.Count;

        public Transform GetChild(int index) => m_Children[index];

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < m_Children.Count; i++)
            {
                yield return m_Children[i];
            }
        }

        static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
    }

    public class ScriptableObject : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    public class Font : Object
    {
    }

    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }
}
