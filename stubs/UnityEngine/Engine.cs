// Stand-in for Unity's player loop: the frame step the host calls (Start, FixedUpdate with
// velocity integration, Update, coroutines, Invoke, end-of-frame Destroy and scene change),
// key events for OnGUI, Instantiate's cloning, and Time. Host is the host-side entry point.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done, endOfFrame;
        internal double resumeAt;
        internal int frame;
    }
    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        internal static double scaledTime, unscaledTime;
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// Fixed at 0.02 and read-only here, and Step hard-codes the same step; in Unity a script
        /// can set fixedDeltaTime.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
        public static float timeScale { get; set; } = 1;
        public static float time => (float)scaledTime;
        /// <summary>
        /// Counts the host's stepped time plus half a second, not wall-clock time as Unity does.
        /// </summary>
        public static float realtimeSinceStartup => (float)(0.5 + unscaledTime);
    }

    internal static class Engine
    {
        internal sealed class Invocation { public MonoBehaviour owner; public string method; public double at; public float repeat; }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static double fixedAccumulator;
        static int frameCount;
        internal static Action pendingLoad;

        // The scene's objects in hierarchy order, collected again after each change to it.
        internal static int version;
        static int collected = -1;
        static List<GameObject> sceneObjects;
        internal static IEnumerable<GameObject> SceneObjects()
        {
            if (collected == version) return sceneObjects;
            var list = new List<GameObject>();
            foreach (var root in roots) Collect(root.transform, list);
            collected = version;
            return sceneObjects = list;
        }
        static void Collect(Transform t, List<GameObject> list)
        {
            if (t.gameObject.destroyed) return;
            list.Add(t.gameObject);
            foreach (var child in t.children) Collect(child, list);
        }
        static List<MonoBehaviour> Behaviours() =>
            SceneObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .Where(x => x.Name == name && x.GetParameters().Length <= 1)
                     .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return methods[(type, name)] = m;
        }

        // Calls a script method by name; like Unity, an exception is logged and the frame goes on.
        internal static object Call(Component c, string name, object arg = null)
        {
            MethodInfo m = Find(c.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Host.Fail(e.InnerException); return null; }
        }

        internal static void Awake(Component c)
        {
            if (c is Behaviour b && !b.awoken && !c.go.IsAsset)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }
        internal static void AwakeHierarchy(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray()) Awake(c);
            foreach (var child in go.transform.children.ToArray()) AwakeHierarchy(child.gameObject);
        }
        // Deactivating an object stops the coroutines of its behaviours.
        internal static void StopInactiveRoutines() =>
            routines.RemoveAll(r => !r.owner.go.activeInHierarchy);

        internal static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null)) pendingDestroy.Add(obj);
        }
        /// <summary>
        /// Marks the object and detaches it without sending OnDisable or OnDestroy, which Unity
        /// calls on destroyed scripts.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj is Component c)
            {
                c.destroyed = true;
                c.go?.components.Remove(c);
                return;
            }
            var go = (GameObject)obj;
            foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            go.destroyed = true;
            foreach (var comp in go.components) comp.destroyed = true;
            if (go.transform.parent == null) roots.Remove(go);
            else go.transform.parent.children.Remove(go.transform);
            version++;
        }

        // Advances a coroutine to its next yield.
        internal static void Advance(Coroutine co)
        {
            co.endOfFrame = false;
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Host.Fail(e); more = false; }
            if (!more) { co.done = true; return; }
            object y = co.routine.Current;
            co.frame = frameCount;
            co.endOfFrame = y is WaitForEndOfFrame;
            co.resumeAt = y is WaitForSeconds w ? Time.scaledTime + w.seconds : 0;
        }
        static void ResumeRoutines(bool endOfFrame)
        {
            foreach (var co in routines.ToArray())
            {
                if (co.done || co.owner.destroyed || co.endOfFrame != endOfFrame || Time.scaledTime < co.resumeAt) continue;
                // A routine that yielded null or waits in this frame resumes in a later one.
                if (!endOfFrame && co.frame == frameCount) continue;
                Advance(co);
            }
            routines.RemoveAll(r => r.done || r.owner.destroyed);
        }

        static void RunInvokes()
        {
            foreach (var inv in invokes.ToArray())
            {
                if (inv.owner.destroyed || Time.scaledTime < inv.at) continue;
                if (inv.repeat > 0) inv.at += inv.repeat; else invokes.Remove(inv);
                Call(inv.owner, inv.method);
            }
            invokes.RemoveAll(i => i.owner.destroyed);
        }

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.started && b.isActiveAndEnabled;

        internal static void Step(float dt)
        {
            Time.unscaledTime += dt;
            foreach (var b in Behaviours())
                if (!b.destroyed && !b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Call(b, "Start");
                }

            fixedAccumulator += dt * Time.timeScale;
            while (Time.timeScale > 0 && fixedAccumulator >= 0.02 - 1e-7)
            {
                fixedAccumulator -= 0.02;
                Time.deltaTime = 0.02f;
                foreach (var b in Behaviours()) if (Runs(b)) Call(b, "FixedUpdate");
                // Each body ends the step at its own position + velocity, not carried by a parent body.
                var moves = SceneObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody2D>())
                    .Where(body => body != null).Select(body => (body, to: body.position + body.velocity * 0.02f)).ToList();
                foreach (var (body, to) in moves) body.position = to;
            }

            Time.deltaTime = dt * Time.timeScale;
            Time.scaledTime += Time.deltaTime;
            foreach (var b in Behaviours()) if (Runs(b)) Call(b, "Update");
            ResumeRoutines(false);
            RunInvokes();
            ResumeRoutines(true);
            EndOfFrame();
            frameCount++;
        }

        static void EndOfFrame()
        {
            foreach (var obj in pendingDestroy.ToArray()) DestroyNow(obj);
            pendingDestroy.Clear();
            routines.RemoveAll(r => r.owner.destroyed);
            Action load = pendingLoad;
            pendingLoad = null;
            if (load == null) return;
            foreach (var root in roots.ToArray()) if (!root.keep) DestroyNow(root);
            routines.RemoveAll(r => r.owner.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
            load();
        }

        /// <summary>
        /// OnGUI runs only when the host sends a key, once per key event; Unity also calls it every
        /// frame for layout and repaint events.
        /// </summary>
        internal static void SendKey(KeyCode key, EventType type)
        {
            if (type == EventType.KeyDown) Input.held.Add(key); else Input.held.Remove(key);
            Event.current = new Event { type = type, keyCode = key };
            foreach (var b in Behaviours()) if (Runs(b)) Call(b, "OnGUI");
            Event.current = null;
        }

        // Instantiate: clones the hierarchy with its components and serialized field values,
        // pointing references inside the original at the clone's own objects.
        internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            foreach (var pair in map.ToArray())
                if (pair.Key is Component from)
                    CopyFields(from, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            roots.Add(copy);
            version++;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            AwakeHierarchy(copy);
            return map[original];
        }
        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false) { tag = source.tag, activeSelf_ = source.activeSelf };
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.go = copy;
                copy.components.Add(nc);
                map[c] = nc;
            }
            foreach (var child in source.transform.children)
            {
                var childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.Attach(copy.transform);
            }
            return copy;
        }
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Engine).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || !(engine || f.IsPublic)) continue;
                    if (!engine && !Serializable(f.FieldType)) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }
        static bool Serializable(Type t) =>
            t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsArray
            || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) || t.IsDefined(typeof(SerializableAttribute));
        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _: return v;
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map), i);
                    return arr;
                case IList list when v.GetType().IsGenericType:
                    var copy = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var item in list) copy.Add(CopyValue(item, map));
                    return copy;
            }
            Type t = v.GetType();
            if (t.IsValueType || !t.IsDefined(typeof(SerializableAttribute))) return v;
            object c = Activator.CreateInstance(t, true);
            CopyFields(v, c, map);
            return c;
        }

        internal static void Reset()
        {
            foreach (var root in roots.ToArray()) DestroyNow(root);
            roots.Clear();
            version++;
            routines.Clear();
            invokes.Clear();
            pendingDestroy.Clear();
            pendingLoad = null;
            fixedAccumulator = 0;
            Input.held.Clear();
        }
    }
}
