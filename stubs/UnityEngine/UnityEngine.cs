// Stand-in for the Unity engine: objects, components, transforms, the script lifecycle, input, time,
// application and logging, run by the host through PlayerLoop (the stand-in's own hook, not Unity API).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object compares equal to null and is false as a bool, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        /// <summary>
        /// A destroyed object's Equals(null) is false here, since this compares references only,
        /// while Unity's Equals treats a destroyed object as null just as == does.
        /// </summary>
        public override bool Equals(object o) => ReferenceEquals(this, o);

        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);

        public override string ToString() => name + " (" + GetType().FullName + ")";

        // Takes effect at the end of the frame, or at once outside a frame.
        public static void Destroy(Object obj)
        {
            if (obj is null) return;
            if (PlayerLoop.inFrame) PlayerLoop.doomed.Add(obj);
            else DestroyNow(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed || obj is Transform) return;
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray())
                {
                    c.destroyed = true;
                    if (c.awoken) PlayerLoop.Send(c, "OnDestroy", null);
                }
                go.transform.Link(null);
                GameObject.live.Remove(go);
            }
            else if (obj is Component comp)
            {
                comp.gameObject.components.Remove(comp);
                if (comp.awoken) PlayerLoop.Send(comp, "OnDestroy", null);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).keep = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

        public static T Instantiate<T>(T original, Transform parent) where T : Object =>
            Copy(original, parent, false, default, default);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Copy(original, null, true, position, rotation);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object =>
            Copy(original, parent, true, position, rotation);

        // Copies the original's whole object tree; the copies wake up once their fields are set.
        static T Copy<T>(T original, Transform parent, bool place, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            copy.transform.Link(parent);
            if (place)
            {
                copy.transform.position = position;
                copy.transform.rotation = rotation;
            }
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            }
            copy.Wake();
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
            map[source] = go;
            map[source.transform] = source.transform.CloneFor(go);
            foreach (Component c in source.components)
            {
                if (!(c is Transform)) map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            }
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, map).transform.Link(go.transform);
            return go;
        }

        // Copies the fields Unity's serializer keeps: public ones of scripts and plain classes, all of the
        // engine's own types; references into the copied tree point to the copies.
        static void CopyFields(object source, object copy, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.IsPublic || engine) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && Serialized(f.FieldType))
                        f.SetValue(copy, CopyValue(f.GetValue(source), map));
                }
            }
        }

        static bool Serialized(Type t)
        {
            // Arrays of arrays and lists of lists count as kept here, though Unity's serializer
            // skips them.
            if (t.IsArray) return t.GetArrayRank() == 1 && Serialized(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialized(t.GetGenericArguments()[0]);
            return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                // A null field holding a plain [Serializable] class stays null in the copy, where
                // Unity's serializer gives the copy a new instance.
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out Object copy) ? copy : o;
                case string _:
                case ValueType _:
                    return value;
                case Array a:
                    Array array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) array.SetValue(CopyValue(a.GetValue(i), map), i);
                    return array;
                case IList l:
                    var list = (IList)Activator.CreateInstance(l.GetType());
                    foreach (object e in l) list.Add(CopyValue(e, map));
                    return list;
            }
            Type t = value.GetType();
            object plain = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            CopyFields(value, plain, map);
            return plain;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }

        /// <summary>
        /// Still works after the component is destroyed, where Unity throws
        /// MissingReferenceException.
        /// </summary>
        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponents<T>() => gameObject.components.OfType<T>().ToArray();

        /// <summary>
        /// Inactive parents are searched too, unlike Unity's default, which skips inactive objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

        public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);

        public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
            gameObject.SendMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting it sends no OnEnable or OnDisable here, unlike Unity.
        /// </summary>
        public bool enabled { get; set; } = true;

        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs at once to the first yield, then is stepped once a frame after Update.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            PlayerLoop.coroutines.Add(c);
            // On an inactive object this first Step drops the routine without running it and
            // without a message, where Unity logs an error.
            c.Step();
            return c;
        }
    }

    public sealed class Coroutine
    {
        readonly MonoBehaviour owner;
        readonly IEnumerator routine;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        // Stops with its owner's object; waits while it yielded an AsyncOperation that is not done.
        internal void Step()
        {
            bool more = owner != null && owner.gameObject.activeInHierarchy;
            // Any other yielded value, a Coroutine included, waits just one frame, where Unity
            // waits for a yielded coroutine to finish.
            if (more && routine.Current is AsyncOperation op && !op.isDone) return;
            try
            {
                more = more && routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (!more) PlayerLoop.coroutines.Remove(this);
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            live.Add(this);
            Attach(new Transform());
        }

        /// <summary>
        /// Any string is taken as a tag here; Unity throws for a tag not defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        // The object's layer, 0 to 31; 0 is the Default layer.
        public int layer { get; set; }

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public GameObject gameObject => this;

        public Transform transform => (Transform)components[0];

        /// <summary>
        /// Turning the object on or off sends no OnEnable or OnDisable here, unlike Unity; turning
        /// it on only wakes components never awoken.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            Wake();
        }

        // Awake for the components not yet awoken, here and below, once the object is active in the hierarchy.
        internal void Wake()
        {
            if (destroyed || !activeInHierarchy) return;
            foreach (Component c in components.ToArray())
            {
                if (c.awoken || c.destroyed) continue;
                c.awoken = true;
                PlayerLoop.Send(c, "Awake", null);
            }
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Wake();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        // A RectTransform takes the place of the Transform; [RequireComponent] types are added first.
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Exists(r.type.IsInstanceOfType)) AddComponent(r.type);
            }
            var c = (Component)Activator.CreateInstance(componentType, true);
            if (c is Transform t) transform.ReplaceWith(t);
            else Attach(c);
            Wake();
            return c;
        }

        // Unity's serializer leaves no public List field null.
        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) && f.GetValue(c) == null)
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found) return found;
            }
            return default;
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);

        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        // Calls the method of that name (public or not) on every script that has one taking the value, or none.
        public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool taken = false;
            foreach (Component c in components.ToArray()) taken |= PlayerLoop.Send(c, methodName, value);
            if (!taken && options == SendMessageOptions.RequireReceiver)
                throw new UnityException("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// The name is matched whole, so a path with '/' is not followed as it is in Unity.
        /// </summary>
        public static GameObject Find(string name) => live.Find(g => g.name == name && g.activeInHierarchy);

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => live.Find(g => g.tag == tag && g.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Transform parent => parentTransform;

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.ToWorld(localPosition);
            set => localPosition = parentTransform is null ? value : parentTransform.ToLocal(value);
        }

        public Quaternion rotation
        {
            get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform is null ? value : parentTransform.rotation.inverse * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        Vector3 ToWorld(Vector3 p)
        {
            Vector3 v = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parentTransform is null ? v : parentTransform.ToWorld(v);
        }

        Vector3 ToLocal(Vector3 p)
        {
            Vector3 v = localRotation.inverse * ((parentTransform is null ? p : parentTransform.ToLocal(p)) - localPosition);
            return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        // A direct child by name, active or not.
        public Transform Find(string name) => children.Find(c => c.name == name);

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public void SetSiblingIndex(int index)
        {
            if (parentTransform is null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Insert(Math.Max(0, Math.Min(index, parentTransform.children.Count)), this);
        }

        public void Translate(Vector3 translation, Space relativeTo) =>
            position = position + (relativeTo == Space.World ? translation : rotation * translation);

        // Keeps the world position and rotation unless told otherwise; an object brought under an active
        // parent wakes up.
        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            Link(parent);
            if (worldPositionStays)
            {
                position = p;
                rotation = r;
            }
            gameObject.Wake();
        }

        internal void Link(Transform parent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
        }

        internal Transform CloneFor(GameObject go)
        {
            var t = (Transform)MemberwiseClone();
            t.gameObject = go;
            t.parentTransform = null;
            t.children = new List<Transform>();
            go.components[0] = t;
            return t;
        }

        internal void ReplaceWith(Transform t)
        {
            t.gameObject = gameObject;
            t.localPosition = localPosition;
            t.localRotation = localRotation;
            t.localScale = localScale;
            t.parentTransform = parentTransform;
            t.children = children;
            foreach (Transform child in children) child.parentTransform = t;
            if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(this)] = t;
            gameObject.components[0] = t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get; set; }
    }

    // The host's hook into the engine stand-in (not Unity API): frames, application events and a fresh world.
    public static class PlayerLoop
    {
        internal static bool inFrame;
        internal static readonly List<Object> doomed = new List<Object>();

        // Answers of outside services (the ad service) that arrive at the end of the next frame.
        internal static Action later;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

        // Start for scripts not yet started, Update, coroutines, then pending Destroy calls and scene load.
        public static void Frame(float deltaTime, params Touch[] touches)
        {
            inFrame = true;
            Time.deltaTime = deltaTime;
            Input.current = touches;
            Coroutine[] running = coroutines.ToArray();
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour b in scripts)
            {
                if (b.started || !Runs(b)) continue;
                b.started = true;
                Send(b, "Start", null);
            }
            // No FixedUpdate or LateUpdate is ever sent here, unlike Unity's frame.
            foreach (MonoBehaviour b in scripts)
            {
                if (b.started && Runs(b)) Send(b, "Update", null);
            }
            foreach (Coroutine c in running)
            {
                if (coroutines.Contains(c)) c.Step();
            }
            Action due = later;
            later = null;
            try
            {
                due?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            inFrame = false;
            foreach (Object o in doomed.ToArray()) Object.DestroyNow(o);
            doomed.Clear();
            SceneManager.Activate();
            Input.current = new Touch[0];
        }

        public static void Pause(bool paused) => Broadcast("OnApplicationPause", paused);

        public static void Focus(bool focused) => Broadcast("OnApplicationFocus", focused);

        public static void Quit() => Broadcast("OnApplicationQuit", null);

        // Destroys every live object at once and clears pending work, input and scene state.
        public static void Reset()
        {
            foreach (GameObject g in GameObject.live.ToArray()) Object.DestroyNow(g);
            inFrame = false;
            doomed.Clear();
            coroutines.Clear();
            later = null;
            Input.current = new Touch[0];
            Time.deltaTime = 0f;
            SceneManager.Clear();
        }

        static List<MonoBehaviour> Scripts() => GameObject.live.ToArray().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;

        static void Broadcast(string message, object value)
        {
            foreach (MonoBehaviour b in Scripts())
            {
                if (!b.destroyed && b.awoken && b.gameObject.activeInHierarchy) Send(b, message, value);
            }
        }

        // Calls the script's method of that name (public or not, inherited too) that takes no argument or
        // takes the value; an exception in it is logged, as Unity does. False when it has none.
        internal static bool Send(Component c, string name, object value)
        {
            if (!(c is MonoBehaviour)) return false;
            foreach (MethodInfo m in Methods(c.GetType(), name))
            {
                ParameterInfo[] ps = m.GetParameters();
                object arg = value;
                if (ps.Length > 1 || ps.Length == 1 && !Fits(ps[0].ParameterType, ref arg)) continue;
                try
                {
                    m.Invoke(c, ps.Length == 0 ? null : new[] { arg });
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogError(e.InnerException);
                }
                return true;
            }
            return false;
        }

        static bool Fits(Type type, ref object value)
        {
            if (value == null) return false;
            if (type.IsInstanceOfType(value)) return true;
            if (!type.IsPrimitive || !value.GetType().IsPrimitive) return false;
            value = Convert.ChangeType(value, type);
            return true;
        }

        static MethodInfo[] Methods(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo[] found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
                methods[(type, name)] = found = list.ToArray();
            }
            return found;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int fingerId { get; set; }
    }

    // Touches are what the host hands to this frame; there is no mouse.
    public static class Input
    {
        internal static Touch[] current = new Touch[0];

        public static Touch[] touches => (Touch[])current.Clone();

        public static int touchCount => current.Length;

        public static Touch GetTouch(int index) => current[index];

        public static bool touchSupported => true;

        /// <summary>
        /// Unity on a phone by default reports the first touch as the mouse; here there is never a
        /// mouse position or button.
        /// </summary>
        public static Vector3 mousePosition => Vector3.zero;

        public static bool GetMouseButtonDown(int button) => false;

        public static bool GetMouseButton(int button) => false;

        public static float GetAxis(string axisName) => 0f;
    }

    public static class Application
    {
        // PERSISTENT_DATA_PATH, read on each call, else a folder under the user's local application data.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Bakery");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Always Android here, whatever the host runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;

        /// <summary>
        /// Kept only; the host sets the pace of frames, not this value.
        /// </summary>
        public static int targetFrameRate { get; set; } = -1;

        public static void Quit() => PlayerLoop.Quit();
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);

        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }

        public bool allowSceneActivation { get; set; } = true;
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public enum Space { World, Self }

    public enum TouchPhase { Began, Moved, Ended }

    public enum FontStyle { Normal, Bold }

    public enum RuntimePlatform { Android, WebGLPlayer }

    public class HideInInspector : Attribute { }

    public class Tooltip : Attribute
    {
        public Tooltip(string tooltip) { }
    }

    public class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }

    public class ExecuteInEditMode : Attribute { }
}
