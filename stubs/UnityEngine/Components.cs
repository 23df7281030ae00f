// Stand-in for the Unity engine's built-in components (Unity is not rebuilt here): camera,
// physics queries, animation, particles, audio and the canvas, with Unity's documented meaning.
// Nothing is rendered, simulated or heard: an AudioSource logs each clip it plays instead.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// A perspective camera filling the screen.
    /// </summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;

        public float aspect => (float)Screen.width / Screen.height;

        float HalfHeight(float depth) => depth * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

        /// <summary>
        /// Pixels from the bottom left, and z the depth in front of the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = HalfHeight(local.z);
            return new Vector3((local.x / (h * aspect) + 1f) * 0.5f * Screen.width, (local.y / h + 1f) * 0.5f * Screen.height, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = HalfHeight(position.z);
            var local = new Vector3((position.x / Screen.width * 2f - 1f) * h * aspect, (position.y / Screen.height * 2f - 1f) * h, position.z);
            return transform.position + transform.rotation * local;
        }

        /// <summary>
        /// From the near plane through the screen point.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            var near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(near, ScreenToWorldPoint(new Vector3(position.x, position.y, 1f)) - transform.position);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;

        internal virtual bool Hit(Ray ray, out float distance)
        {
            distance = 0;
            return false;
        }
    }

    /// <summary>
    /// A box of size around center in the object's own space.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// Where the ray enters the box; a ray starting inside does not hit it, as in Unity.
        /// </summary>
        internal override bool Hit(Ray ray, out float distance)
        {
            var o = transform.InverseTransformPoint(ray.origin) - center;
            var d = transform.InverseTransformPoint(ray.origin + ray.direction) - center - o;
            float enter = float.MinValue;
            float exit = float.MaxValue;
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                float half = size[i] * 0.5f;
                if (Mathf.Abs(d[i]) < 1e-9f)
                {
                    if (Mathf.Abs(o[i]) > half)
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (-half - o[i]) / d[i];
                float t2 = (half - o[i]) / d[i];
                enter = System.Math.Max(enter, System.Math.Min(t1, t2));
                exit = System.Math.Min(exit, System.Math.Max(t1, t2));
            }
            distance = enter;
            return enter >= 0 && enter <= exit;
        }
    }

    public class Collider2D : Component
    {
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;

        public Transform transform => collider == null ? null : collider.transform;
    }

    /// <summary>
    /// Ray queries against the colliders of active objects.
    /// </summary>
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            var hits = Cast(ray, float.PositiveInfinity);
            hitInfo = hits.FirstOrDefault();
            return hits.Length > 0;
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
        {
            return direction.sqrMagnitude > 0 ? Cast(new Ray(origin, direction), maxDistance) : new RaycastHit[0];
        }

        /// <summary>
        /// Every hit within maxDistance, nearest first.
        /// </summary>
        static RaycastHit[] Cast(Ray ray, float maxDistance)
        {
            var hits = new List<RaycastHit>();
            foreach (var go in World.s_Objects.Where(go => go.activeInHierarchy))
            {
                foreach (var collider in go.m_Components.OfType<Collider>())
                {
                    if (collider.enabled && collider.Hit(ray, out float distance) && distance <= maxDistance)
                    {
                        hits.Add(new RaycastHit { point = ray.GetPoint(distance), distance = distance, collider = collider });
                    }
                }
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }
    }

    /// <summary>
    /// Keeps its velocity; forces are taken and not kept, no body is simulated here.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;

        public void AddForce(float x, float y, float z)
        {
        }

        public void AddTorque(float x, float y, float z)
        {
        }
    }

    public class AnimationState
    {
        public string name;
        public float length;
    }

    /// <summary>
    /// Named clips and their lengths in seconds.
    /// </summary>
    public class Animation : Behaviour
    {
        public Dictionary<string, float> clips = new Dictionary<string, float>();

        public AnimationState this[string name] => clips.TryGetValue(name, out var length) ? new AnimationState { name = name, length = length } : null;

        /// <summary>
        /// False when there is no clip of that name.
        /// </summary>
        public bool Play(string animation) => clips.ContainsKey(animation);
    }

    public class ParticleSystem : Component
    {
        public float startLifetime = 5f;
        public Color startColor = Color.white;
        public bool loop = true;

        public MainModule main => new MainModule(this);

        public struct MainModule
        {
            readonly ParticleSystem m_System;

            internal MainModule(ParticleSystem system)
            {
                m_System = system;
            }

            public MinMaxGradient startColor
            {
                get { return m_System.startColor; }
                set { m_System.startColor = value.color; }
            }

            public MinMaxCurve startLifetime
            {
                get { return m_System.startLifetime; }
                set { m_System.startLifetime = value.constant; }
            }

            public bool loop
            {
                get { return m_System.loop; }
                set { m_System.loop = value; }
            }
        }

        public struct MinMaxGradient
        {
            public Color color;

            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient { color = color };
        }

        public struct MinMaxCurve
        {
            public float constant;

            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve { constant = constant };
        }
    }

    /// <summary>
    /// Nothing is heard here: each clip it plays is logged instead.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("AudioSource plays " + clip?.name + (loop ? " (loop)" : ""));
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Debug.Log("AudioSource plays " + oneShot?.name);
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>
    /// Screen-space overlay: no camera, and a UI object's world position is its screen point.
    /// </summary>
    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class RectTransform : Transform
    {
        internal RectTransform(GameObject gameObject) : base(gameObject)
        {
        }
    }

    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return cam == null ? new Vector2(worldPoint.x, worldPoint.y) : cam.WorldToScreenPoint(worldPoint);
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z));
            return true;
        }
    }
}
