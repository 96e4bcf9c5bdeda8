// Stand-in for the Unity engine: rendering, sound, particles and physics components that keep what is
// set (nothing is drawn or played), box colliders for Physics.Raycast and a plain perspective Camera.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 size;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material[] own;

        // This renderer's own copies of its materials, made on first use (also after Instantiate).
        public Material[] materials
        {
            get
            {
                if (own == null) own = new[] { new Material() };
                if (Array.Exists(own, m => m.owner != this))
                    own = Array.ConvertAll(own, m => new Material(m) { owner = this });
                return own;
            }
            set { own = value; }
        }

        public Material material => materials[0];

        public Bounds bounds => new Bounds { size = Box.WorldScale(transform) };
    }

    public class MeshRenderer : Renderer { }

    public class Material : Object
    {
        internal Renderer owner;
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        // Named "" until named, as in Unity: the scripts read name.Contains.
        public Material() { name = ""; }

        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }

        public void SetColor(string name, Color value) { colors[name] = value; }

        public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : Color.white;

        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }

        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 v) ? v : new Vector2(0f, 0f);
    }

    public class Mesh : Object
    {
        public void RecalculateNormals() { }
    }

    public class MeshFilter : Component
    {
        Mesh own;

        public Mesh mesh => own ?? (own = new Mesh());
    }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMesh : Component
    {
        public string text = "";
        public int fontSize;
        public FontStyle fontStyle;
        public Color color = Color.white;
    }

    public class Font : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public int playCount; // stand-in: how often Play was called

        public void Play() { playCount++; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public int emitted; // stand-in: particles asked for through Emit

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Emit(int count) { emitted += count; }
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public Vector3 velocity;
        public Vector3 torque; // stand-in: the sum of the torques added

        public void AddTorque(Vector3 t) { torque = torque + t; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class MeshCollider : Collider { }

    // A collider's box: the unit cube centred on its object, turned and scaled as the object is in the world.
    static class Box
    {
        internal static Vector3 WorldScale(Transform t)
        {
            Vector3 s = t.localScale;
            for (Transform p = t.parent; p != null; p = p.parent) s = Vector3.Scale(s, p.localScale);
            return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
        }

        // Distance along the ray to where it enters the box, or -1 when it misses or starts inside.
        internal static float Enter(Transform t, Ray ray)
        {
            Quaternion back = t.rotation.inverse;
            Vector3 s = WorldScale(t), o = back * (ray.origin - t.position), d = back * ray.direction;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] os = { o.x / s.x, o.y / s.y, o.z / s.z }, ds = { d.x / s.x, d.y / s.y, d.z / s.z };
            for (int i = 0; i < 3; i++)
            {
                if (ds[i] == 0f)
                {
                    if (Math.Abs(os[i]) > 0.5f) return -1f;
                    continue;
                }
                float a = (-0.5f - os[i]) / ds[i], b = (0.5f - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far && near >= 0f ? near : -1f;
        }
    }

    public static class Physics
    {
        // Only colliders on a layer whose bit is set in layerMask are hit.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            float best = float.PositiveInfinity;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || !c.gameObject.activeInHierarchy || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float d = Box.Enter(c.transform, ray);
                if (d < 0f || d > maxDistance || d >= best) continue;
                best = d;
                hitInfo.transform = c.transform;
                hitInfo.point = ray.GetPoint(d);
            }
            return hitInfo.transform != null;
        }
    }

    public class Camera : Behaviour
    {
        // The stand-in's fixed screen, in pixels (portrait phone).
        internal const float ScreenWidth = 1080f, ScreenHeight = 1920f;

        public float orthographicSize = 5f;
        public bool orthographic;
        public float fieldOfView = 60f;

        // The enabled camera on an active object tagged "MainCamera", else the first camera.
        public static Camera main
        {
            get
            {
                Camera[] all = FindObjectsOfType<Camera>();
                return Array.Find(all, c => c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera")
                    ?? (all.Length > 0 ? all[0] : null);
            }
        }

        public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / ScreenWidth, p.y / ScreenHeight, p.z);

        public Ray ScreenPointToRay(Vector3 p) => ViewportPointToRay(ScreenToViewportPoint(p));

        // A ray from the camera's position through the viewport point (0..1 across and up the screen).
        public Ray ViewportPointToRay(Vector3 p)
        {
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            var d = new Vector3((2f * p.x - 1f) * tan * ScreenWidth / ScreenHeight, (2f * p.y - 1f) * tan, 1f);
            return new Ray(transform.position, transform.rotation * d);
        }
    }
}
