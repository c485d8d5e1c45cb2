// Stand-in for the Unity engine (UnityEngine): objects, components, transforms, messages, coroutines, Invoke,
// Instantiate/Destroy, Time, Debug, Application, Resources, PlayerPrefs and scenes. Written for this project; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    /// <summary>
    /// The header, tooltip and range values are dropped here, while Unity's attributes keep them in
    /// public fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    /// <summary>
    /// Only the one-type constructor exists here; Unity's RequireComponent also has constructors
    /// taking two or three types.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { internal Type _Type0; public RequireComponent(Type type) { _Type0 = type; } }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    /// <summary>
    /// Only None exists here; Unity's HideFlags has further flags such as HideInHierarchy and
    /// DontSave.
    /// </summary>
    public enum HideFlags { None }

    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string _Name = "";
        public string name { get { return _Name; } set { _Name = value ?? ""; } }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// Gives the short type name here, where Unity prints the full name, as in "Cube
        /// (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }
        public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && destroyed); }
        public override int GetHashCode() { return GetInstanceID(); }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, null, null, false); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Cloner.Clone(original, parent, null, null, worldPositionStays);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Cloner.Clone(original, null, position, rotation, true);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent, position, rotation, true);
        }
        public static Object Instantiate(Object original) { return Cloner.Clone(original, null, null, null, false); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            if (t > 0f) { World.DelayedDestroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj)); return; }
            if (!World.PendingDestroys.Contains(obj)) World.PendingDestroys.Add(obj);
        }
        public static void DestroyImmediate(Object obj) { World.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // A child here marks its root as kept, so the whole tree survives a load; Unity keeps
            // only root GameObjects (or components on them) and warns when given a child.
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in World.ActiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsAssignableFrom(typeof(GameObject))) found.Add(go);
                foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
            }
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool keepOnLoad;
        [NonSerialized] internal bool _Active = true;
        [NonSerialized] Transform _Transform;
        public int layer;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = components.Any(t => t == typeof(RectTransform) || t.GetCustomAttributes<RequireComponent>(true).Any(r => r._Type0 == typeof(RectTransform)));
            _Transform = rect ? new RectTransform() : new Transform();
            _Transform.Attach(this);
            World.Objects.Add(this);
            World.Version++;
            foreach (Type t in components) if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
        }
        internal GameObject(bool forClone, Transform transform)
        {
            _Transform = transform;
            transform.Attach(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return _Transform; } }
        public bool activeSelf { get { return _Active; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && _Active && (_Transform.parent == null || _Transform.parent.gameObject.activeInHierarchy); }
        }
        /// <summary>
        /// Any string is compared here; Unity reports an error when the tag is not defined in the
        /// project's tag list.
        /// </summary>
        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (_Active == value) return;
            bool was = activeInHierarchy;
            _Active = value;
            World.Version++;
            if (!was && activeInHierarchy) World.Activate(this);
            else if (was && !activeInHierarchy) World.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
            {
                if (r._Type0 == typeof(RectTransform)) { if (!(_Transform is RectTransform)) UseRectTransform(); }
                else if (GetComponent(r._Type0) == null) AddComponent(r._Type0);
            }
            if (type == typeof(RectTransform)) { UseRectTransform(); return _Transform; }
            var c = (Component)Activator.CreateInstance(type, true);
            c.Attach(this);
            if (activeInHierarchy) World.Wake(c);
            return c;
        }

        void UseRectTransform()
        {
            var old = _Transform;
            var rt = new RectTransform();
            rt.CopyFrom(old);
            components.Remove(rt);
            components[components.IndexOf(old)] = rt;
            _Transform = rt;
            rt.gameObject = this;
            old.destroyed = true;
            World.Components.Remove(old);
        }

        internal void AttachComponent(Component c) { components.Add(c); }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(transform, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(Transform t, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return;
            list.AddRange(t.gameObject.components.OfType<T>());
            foreach (Transform child in t.children.ToArray()) Collect(child, includeInactive, list);
        }
        /// <summary>
        /// Inactive objects on the way up are searched here too; Unity by default returns
        /// components only from active GameObjects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                // Behaviours that are not MonoBehaviours can receive the message here as well;
                // Unity calls the method only on MonoBehaviours.
                if (!(c is MonoBehaviour) && !(c is Behaviour)) continue;
                MethodInfo m = Messages.Find(c.GetType(), methodName);
                if (m == null) continue;
                received = true;
                Messages.Call(c, m, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage: nothing on " + name + " has a method " + methodName + ".");
        }

        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            foreach (GameObject go in World.ActiveObjects())
            {
                if (!go.activeInHierarchy || go.name != path[path.Length - 1]) continue;
                Transform t = go.transform;
                bool ok = true;
                for (int i = path.Length - 2; i >= 0 && ok; i--)
                {
                    t = t.parent;
                    ok = t != null && t.name == path[i];
                }
                if (ok && (!name.StartsWith("/") || t.parent == null)) return go;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array here; Unity throws a UnityException
            // for it.
            return World.Objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] GameObject _GameObject;
        [NonSerialized] internal bool awoken, started, enabledCalled;

        internal void Attach(GameObject go)
        {
            _GameObject = go;
            if (!(this is Transform)) go.AttachComponent(this);
            else if (!go.components.Contains(this)) go.components.Insert(0, this);
            World.Components.Add(this);
        }
        public GameObject gameObject { get { return _GameObject; } internal set { _GameObject = value; } }
        public Transform transform { get { return _GameObject.transform; } }
        public new string name { get { return _GameObject.name; } set { _GameObject.name = value; } }
        public string tag { get { return _GameObject.tag; } set { _GameObject.tag = value; } }
        public bool CompareTag(string t) { return _GameObject.tag == t; }

        public T GetComponent<T>() { return _GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return _GameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return _GameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return _GameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return _GameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return _GameObject.GetComponentInParent<T>(); }
        public void SendMessage(string methodName) { _GameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            _GameObject.SendMessage(methodName, value, options);
        }
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool _Enabled = true;
        public bool enabled
        {
            get { return _Enabled; }
            set
            {
                if (_Enabled == value) return;
                _Enabled = value;
                if (gameObject != null && gameObject.activeInHierarchy && awoken)
                {
                    if (value) World.Enable(this); else World.Disable(this);
                }
            }
        }
        public bool isActiveAndEnabled { get { return _Enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool countsOnTheClock;
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("StartCoroutine: " + gameObject.name + " is not active, so the coroutine does not run.");
                return null;
            }
            return Coroutines.Start(this, routine);
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Messages.Find(GetType(), methodName);
            var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
            Coroutine c = StartCoroutine(routine);
            if (c != null) c.methodName = methodName;
            return c;
        }
        public void StopCoroutine(Coroutine routine) { Coroutines.Stop(this, c => c == routine); }
        public void StopCoroutine(IEnumerator routine) { Coroutines.Stop(this, c => c.Root == routine); }
        public void StopCoroutine(string methodName) { Coroutines.Stop(this, c => c.methodName == methodName); }
        public void StopAllCoroutines() { Coroutines.Stop(this, c => true); }

        public void Invoke(string methodName, float time) { World.Invokes.Add(new Invocation(this, methodName, Time.time + time, -1f)); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            World.Invokes.Add(new Invocation(this, methodName, Time.time + time, repeatRate));
        }
        public void CancelInvoke() { World.Invokes.RemoveAll(i => i.owner == this); }
        public void CancelInvoke(string methodName) { World.Invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
        public bool IsInvoking(string methodName) { return World.Invokes.Any(i => i.owner == this && i.method == methodName); }
        public bool IsInvoking() { return World.Invokes.Any(i => i.owner == this); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component, IEnumerable
    {
        internal Vector3 _LocalPosition = Vector3.zero;
        internal Quaternion _LocalRotation = Quaternion.identity;
        internal Vector3 _LocalScale = Vector3.one;
        [NonSerialized] Transform _Parent;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        internal void CopyFrom(Transform other)
        {
            _LocalPosition = other._LocalPosition; _LocalRotation = other._LocalRotation; _LocalScale = other._LocalScale;
            _Parent = other._Parent;
            if (_Parent != null) _Parent.children[_Parent.children.IndexOf(other)] = this;
            children.AddRange(other.children);
            foreach (Transform c in children) c._Parent = this;
            other.children.Clear();
            World.Components.Add(this);
        }

        public Transform parent { get { return _Parent; } set { SetParent(value); } }
        public Transform root { get { return _Parent == null ? this : _Parent.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            bool was = gameObject.activeInHierarchy;
            SetParentSilently(p, worldPositionStays);
            bool now = gameObject.activeInHierarchy;
            if (!was && now) World.Activate(gameObject);
            else if (was && !now) World.Deactivate(gameObject);
        }
        internal void SetParentSilently(Transform p, bool worldPositionStays)
        {
            if (p == this) return;
            World.Version++;
            Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
            if (_Parent != null) _Parent.children.Remove(this);
            _Parent = ReferenceEquals(p, null) || p.destroyed ? null : p;
            if (_Parent != null) _Parent.children.Add(this);
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                Vector3 ps = _Parent == null ? Vector3.one : _Parent.lossyScale;
                _LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
        }
        static float Div(float a, float b) { return b == 0f ? a : a / b; }

        public Vector3 localPosition { get { return _LocalPosition; } set { _LocalPosition = value; } }
        public Quaternion localRotation { get { return _LocalRotation; } set { _LocalRotation = value; } }
        public Vector3 localScale { get { return _LocalScale; } set { _LocalScale = value; } }
        public Vector3 lossyScale
        {
            get { return _Parent == null ? _LocalScale : Vector3.Scale(_Parent.lossyScale, _LocalScale); }
        }
        public Vector3 position
        {
            get { return _Parent == null ? _LocalPosition : _Parent.TransformPoint(_LocalPosition); }
            set { _LocalPosition = _Parent == null ? value : _Parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return _Parent == null ? _LocalRotation : _Parent.rotation * _LocalRotation; }
            set { _LocalRotation = _Parent == null ? value : Quaternion.Inverse(_Parent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return _LocalRotation.eulerAngles; } set { _LocalRotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = lossyScale;
            return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
        }
        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(dir);
        }
        public void Translate(Vector3 translation) { position += rotation * translation; }
        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public Transform FindChild(string n) { return Find(n); }
        public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parent) if (t == p) return true; return false; }

        public int GetSiblingIndex() { return _Parent == null ? 0 : _Parent.children.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            if (_Parent == null) return;
            _Parent.children.Remove(this);
            _Parent.children.Insert(Math.Max(0, Math.Min(index, _Parent.children.Count)), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// This stub has no pivot or anchors: the rectangle is always centred on the transform's
        /// own position.
        /// </summary>
        public Vector2 sizeDelta = new Vector2(100f, 100f);
        /// <summary>
        /// Read and written straight through localPosition here; in Unity it is the pivot's offset
        /// from the anchors' reference point, which matches localPosition only when the anchors sit
        /// at the parent's pivot.
        /// </summary>
        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
        /// <summary>
        /// Always centred, as if the pivot were (0.5, 0.5), and sized by sizeDelta alone; Unity's
        /// rect also depends on the pivot and, with stretched anchors, on the parent's size.
        /// </summary>
        public Rect rect { get { return new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y); } }
        // Corners in world space: 0 bottom-left, 1 top-left, 2 top-right, 3 bottom-right.
        public void GetWorldCorners(Vector3[] corners)
        {
            float w = sizeDelta.x / 2f, h = sizeDelta.y / 2f;
            corners[0] = TransformPoint(new Vector3(-w, -h, 0f));
            corners[1] = TransformPoint(new Vector3(-w, h, 0f));
            corners[2] = TransformPoint(new Vector3(w, h, 0f));
            corners[3] = TransformPoint(new Vector3(w, -h, 0f));
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float until;
        public WaitForSecondsRealtime(float time) { until = Time.unscaledTime + time; }
        public override bool keepWaiting { get { return Time.unscaledTime < until; } }
    }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// A plain AsyncOperation reports done, with progress 1, from the start here; Unity's
        /// operations finish over later frames.
        /// </summary>
        public virtual bool isDone { get { return true; } }
        public virtual float progress { get { return isDone ? 1f : 0f; } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal IEnumerator Root;
        internal string methodName;
        internal object waitFor;
        internal bool finished;
    }

    static class Coroutines
    {
        internal static readonly List<Coroutine> Running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, Root = routine };
            c.stack.Push(routine);
            Running.Add(c);
            Step(c);
            return c;
        }

        internal static void Stop(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in Running.Where(c => c.owner == (object)owner && which(c)).ToList()) Finish(c);
        }
        internal static void StopAll(MonoBehaviour owner) { Stop(owner, c => true); }
        static void Finish(Coroutine c) { c.finished = true; Running.Remove(c); }

        // Runs the coroutine until it yields something to wait for.
        static void Step(Coroutine c)
        {
            while (!c.finished)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(c); return; }
                if (c.finished) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { Finish(c); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) { c.waitFor = Time.time + w.seconds; return; }
                c.waitFor = y;
                return;
            }
        }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            object w = c.waitFor;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (w is float until) return Time.time >= until;
            if (w is Coroutine other) return other.finished;
            if (w is AsyncOperation op) return op.isDone;
            return true;
        }

        internal static void Resume(bool endOfFrame)
        {
            foreach (Coroutine c in Running.ToArray())
            {
                if (c.finished || c.owner.destroyed) { if (!c.finished) Finish(c); continue; }
                if (!Ready(c, endOfFrame)) continue;
                c.waitFor = null;
                Step(c);
            }
        }
    }

    class Invocation
    {
        internal MonoBehaviour owner; internal string method; internal float due, repeat;
        internal Invocation(MonoBehaviour o, string m, float d, float r) { owner = o; method = m; due = d; repeat = r; }
    }

    static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static MethodInfo Find(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                found = t.GetMethods(Flags).Where(m => m.Name == name && m.GetParameters().Length <= 1)
                    .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
                if (found != null) break;
            }
            cache[(type, name)] = found;
            return found;
        }

        internal static void Send(Component c, string name)
        {
            MethodInfo m = Find(c.GetType(), name);
            if (m == null) return;
            object result = Call(c, m, null);
            if (result is IEnumerator routine && c is MonoBehaviour mb && mb.gameObject.activeInHierarchy) mb.StartCoroutine(routine);
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            if (args == null && m.GetParameters().Length == 1) args = new object[] { null };
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
        }
    }

    // The world: every object, component, pending destroy and invoke, and the lifecycle calls.
    static class World
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Component> Components = new List<Component>();
        internal static readonly List<Object> PendingDestroys = new List<Object>();
        internal static readonly List<KeyValuePair<float, Object>> DelayedDestroys = new List<KeyValuePair<float, Object>>();
        internal static readonly List<Invocation> Invokes = new List<Invocation>();
        internal static bool Loading;
        // Bumped whenever an object is made, destroyed, (de)activated or moved to another parent: the list of
        // active objects (in creation order) is made again only then, so finding objects need not walk every prefab.
        internal static int Version;
        static int activeVersion = -1;
        static GameObject[] active;

        internal static GameObject[] ActiveObjects()
        {
            if (activeVersion != Version)
            {
                active = Objects.Where(g => g.activeInHierarchy).ToArray();
                activeVersion = Version;
            }
            return active;
        }

        internal static void Reset()
        {
            foreach (GameObject go in Objects) go.destroyed = true;
            foreach (Component c in Components) c.destroyed = true;
            Objects.Clear(); Components.Clear(); PendingDestroys.Clear(); DelayedDestroys.Clear(); Invokes.Clear();
            Version++;
            Coroutines.Running.Clear();
        }

        static IEnumerable<GameObject> ActiveTree(GameObject go)
        {
            if (!go.activeInHierarchy) yield break;
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject g in ActiveTree(child.gameObject)) yield return g;
        }

        internal static void Wake(Component c)
        {
            if (Loading || c.destroyed) return;
            if (!c.awoken)
            {
                c.awoken = true;
                if (c is Behaviour || c is MonoBehaviour) Messages.Send(c, "Awake");
            }
            if (c is Behaviour b && b._Enabled && !b.enabledCalled && b.gameObject.activeInHierarchy) Enable(b);
        }

        internal static void Enable(Behaviour b)
        {
            b.enabledCalled = true;
            Messages.Send(b, "OnEnable");
        }
        internal static void Disable(Behaviour b)
        {
            if (!b.enabledCalled) return;
            b.enabledCalled = false;
            Messages.Send(b, "OnDisable");
        }

        internal static void Activate(GameObject go)
        {
            if (Loading) return;
            foreach (GameObject g in ActiveTree(go).ToList())
                foreach (Component c in g.components.ToArray())
                    if (g.activeInHierarchy) Wake(c);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (GameObject g in All(go).ToList())
                foreach (Component c in g.components.ToArray())
                {
                    if (c is Behaviour b && b.awoken) Disable(b);
                    if (c is MonoBehaviour mb) Coroutines.StopAll(mb);
                }
        }

        internal static IEnumerable<GameObject> All(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject g in All(child.gameObject)) yield return g;
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            Version++;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                foreach (GameObject g in All(go).ToList())
                {
                    foreach (Component c in g.components.ToArray()) DestroyComponent(c, true);
                    g.destroyed = true;
                    Objects.Remove(g);
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else if (obj is Transform t) DestroyNow(t.gameObject);
            else if (obj is Component c) DestroyComponent(c, false);
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c, bool withObject)
        {
            if (c.destroyed) return;
            if (!withObject && c is Behaviour b && b.gameObject.activeInHierarchy && b.awoken) Disable(b);
            if (c is MonoBehaviour mb) Coroutines.StopAll(mb);
            if (c.awoken) Messages.Send(c, "OnDestroy");
            c.destroyed = true;
            Invokes.RemoveAll(i => i.owner == (object)c);
            Components.Remove(c);
            if (!withObject) c.gameObject.components.Remove(c);
        }

        // Awake and OnEnable for every component of an active object not yet woken, in creation order.
        internal static void WakeAll()
        {
            foreach (Component c in Components.ToArray())
                if (!c.destroyed && c.gameObject.activeInHierarchy) Wake(c);
        }

        internal static void RunStarts()
        {
            foreach (Component c in Components.ToArray())
            {
                if (c.started || c.destroyed || !(c is Behaviour b) || !b._Enabled || !c.gameObject.activeInHierarchy || !c.awoken) continue;
                c.started = true;
                Messages.Send(c, "Start");
            }
        }

        internal static void Broadcast(string message)
        {
            foreach (Component c in Components.ToArray())
            {
                if (c.destroyed || !c.started || !(c is Behaviour b) || !b._Enabled || !c.gameObject.activeInHierarchy) continue;
                Messages.Send(c, message);
            }
        }

        internal static void RunInvokes()
        {
            foreach (Invocation i in Invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
            {
                if (i.owner.destroyed) { Invokes.Remove(i); continue; }
                if (i.repeat > 0f) i.due += i.repeat; else Invokes.Remove(i);
                MethodInfo m = Messages.Find(i.owner.GetType(), i.method);
                if (m == null) Debug.LogError("Invoke: " + i.owner.GetType().Name + " has no method " + i.method + " to run.");
                else Messages.Call(i.owner, m, null);
            }
        }

        internal static void RunDestroys()
        {
            foreach (var d in DelayedDestroys.Where(d => d.Key <= Time.time).ToList())
            {
                DelayedDestroys.Remove(d);
                PendingDestroys.Add(d.Value);
            }
            while (PendingDestroys.Count > 0)
            {
                Object o = PendingDestroys[0];
                PendingDestroys.RemoveAt(0);
                DestroyNow(o);
            }
        }
    }

    // Object.Instantiate: copies a GameObject with its children and components, as Unity's serializer would.
    static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation, bool worldPositionStays)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) throw new ArgumentException("Instantiate: nothing to copy.");
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            Transform t = copy.transform;
            if (parent == null || worldPositionStays || position.HasValue)
            {
                t._LocalPosition = source.transform.position;
                t._LocalRotation = source.transform.rotation;
            }
            if (parent != null) t.SetParentSilently(parent, worldPositionStays || position.HasValue);
            if (position.HasValue) t.position = position.Value;
            if (rotation.HasValue) t.rotation = rotation.Value;
            if (copy.activeInHierarchy) World.Activate(copy);
            return original is GameObject ? (Object)copy : map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            Transform st = source.transform;
            Transform t = st is RectTransform ? new RectTransform() : new Transform();
            var go = new GameObject(true, t) { name = source.name, layer = source.layer, tag = source.tag };
            go._Active = source._Active;
            CopyFields(st, t, map);
            map[source] = go;
            map[st] = t;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.Attach(go);
                if (c is Behaviour b) ((Behaviour)nc)._Enabled = b._Enabled;
                map[c] = nc;
            }
            World.Objects.Add(go);
            World.Version++;
            foreach (Transform child in st.children)
            {
                GameObject cc = Copy(child.gameObject, map);
                cc.transform.SetParentSilently(t, false);
            }
            return go;
        }

        internal static bool IsEngine(Type t) { return t.Assembly == typeof(Object).Assembly; }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsNotSerialized || f.IsInitOnly || f.IsLiteral) return false;
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            if (IsEngine(f.DeclaringType)) return true;
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
            return SerializableType(f.FieldType);
        }

        static bool SerializableType(Type t)
        {
            if (t.IsArray) return SerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableType(t.GetGenericArguments()[0]);
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsEngine(t)) return true;
            if (t.IsGenericType || t.IsInterface || t.IsAbstract && !typeof(Object).IsAssignableFrom(t)) return false;
            return t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t);
        }

        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                    if (Serialized(f)) f.SetValue(to, Value(f.GetValue(from), map));
        }

        static object Value(object v, Dictionary<Object, Object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string) return v;
            if (v is Array a)
            {
                Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(Value(a.GetValue(i), map), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)v) nl.Add(Value(item, map));
                return nl;
            }
            if (typeof(Delegate).IsAssignableFrom(t)) return null;
            if (t.IsValueType || !(IsEngine(t) || t.IsSerializable && t.Assembly != typeof(object).Assembly)) return v;
            object copy = Activator.CreateInstance(t, true);
            CopyFields(v, copy, map);
            return copy;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame counts as exactly 1/30 s (times timeScale) whatever the wall clock did,
        /// unlike Unity, which measures each frame's real length.
        /// </summary>
        public const float FrameLength = 1f / 30f;
        static float _TimeScale = 1f;
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float deltaTime { get { return FrameLength * _TimeScale; } }
        public static float unscaledDeltaTime { get { return FrameLength; } }
        /// <summary>
        /// The setter drops the value, so fixedDeltaTime always reads 1/30 s; Unity stores what is
        /// set, starting at 0.02 s.
        /// </summary>
        public static float fixedDeltaTime { get { return FrameLength; } set { } }
        public static float timeScale
        {
            get { return _TimeScale; }
            set { if (value < 0f) throw new ArgumentException("Time.timeScale can't be below 0."); _TimeScale = value; }
        }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
        public static int frameCount { get; internal set; }
        /// <summary>
        /// Advances 1/30 s per frame here like unscaledTime, not with the wall clock as in Unity.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        internal static float levelLoadTime;

        internal static void Reset() { time = unscaledTime = levelLoadTime = 0f; frameCount = 0; _TimeScale = 1f; }
        internal static void Advance()
        {
            time += deltaTime;
            unscaledTime += FrameLength;
            frameCount++;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogFormat(string format, params object[] args) { Console.WriteLine(format, args); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogException(Exception e) { Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f) { }
    }

    public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, Android, IPhonePlayer, WebGLPlayer, WindowsEditor, OSXEditor, LinuxEditor }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer, never the editor and never mobile, whatever the machine; Unity
        /// reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return false; } }
        /// <summary>
        /// The working directory here; Unity gives a per-application folder in the user's data
        /// area.
        /// </summary>
        public static string persistentDataPath { get { return Directory.GetCurrentDirectory(); } }
        public static int targetFrameRate { get; set; }
        internal static bool quitting;
        /// <summary>
        /// Only sets a flag here; Unity ends the running application (outside the editor).
        /// </summary>
        public static void Quit() { quitting = true; }
        /// <summary>
        /// Prints the URL instead of opening it in a browser as Unity does.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
        /// <summary>
        /// Prints the script instead of evaluating it in the hosting web page as Unity's web builds
        /// did.
        /// </summary>
        public static void ExternalEval(string script) { Console.WriteLine("ExternalEval " + script); }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> registry = new Dictionary<string, Object>();
        // The start registers what would be in a Resources folder.
        public static void Register(string path, Object obj) { registry[path] = obj; }
        /// <summary>
        /// Returns only what was registered under exactly this path, and null once that object is
        /// destroyed; Unity loads assets from the project's Resources folders.
        /// </summary>
        public static Object Load(string path) { return registry.TryGetValue(path, out Object o) && o ? o : null; }
        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        /// <summary>
        /// Prefs live in a tab-separated text file, by default in the working directory, unlike
        /// Unity, which keeps them in platform storage such as the registry or a preferences file.
        /// </summary>
        static string file = "playerprefs.txt";

        // Reads the prefs file chosen by the player (one "key<TAB>value" a line).
        public static void Open(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
            }
        }
        public static void Save() { File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value)); }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
        public static void SetInt(string key, int value) { values[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { values[key] = value.ToString("R", CultureInfo.InvariantCulture); }
        public static void SetString(string key, string value) { values[key] = (value ?? "").Replace("\n", "\\n"); }
        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
        }
        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
        }
        public static string GetString(string key, string defaultValue = "")
        {
            // Every stored backslash followed by n is turned into a newline, so a string that held
            // those two characters itself comes back changed; Unity returns strings as they were
            // set.
            return values.TryGetValue(key, out string v) ? v.Replace("\\n", "\n") : defaultValue;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool IsValid() { return name != null; }
    }

    public static class SceneManager
    {
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static Scene active;
        internal static string pending;
        public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        // The start registers each scene: a method that creates its GameObjects.
        public static void RegisterScene(string name, Action build)
        {
            scenes.RemoveAll(s => s.Key == name);
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }
        public static Scene GetActiveScene() { return active; }
        /// <summary>
        /// Only single loads exist here, with no overload taking LoadSceneMode, so sceneLoaded
        /// always reports Single; Unity can also load additively.
        /// </summary>
        public static void LoadScene(string sceneName) { pending = sceneName; }
        /// <summary>
        /// An index outside the registered scenes throws ArgumentOutOfRangeException here; Unity
        /// logs an error that the scene is not in the build settings.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) { pending = scenes[sceneBuildIndex].Key; }

        internal static void ClearListeners() { sceneLoaded = null; }

        // At the end of a frame: every root not kept by DontDestroyOnLoad goes, the new scene is built and woken.
        internal static void Load(string sceneName)
        {
            int index = scenes.FindIndex(s => s.Key == sceneName);
            if (index < 0) { Debug.LogError("LoadScene: no scene " + sceneName + " is registered."); return; }
            foreach (GameObject go in World.Objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) World.DestroyNow(go);
            active = new Scene { name = sceneName, buildIndex = index };
            World.Loading = true;
            try { scenes[index].Value(); }
            finally { World.Loading = false; }
            Time.levelLoadTime = Time.time;
            World.WakeAll();
            World.RunDestroys();
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
