// Stand-in only (not a Unity API): the engine's player loop. Tests step frames directly with
// Step/RunFor; a host paces them in real time with Run. Each frame advances Time by
// 1 / Application.targetFrameRate (1/60 while unset), then runs Start, Update, coroutines,
// invokes, LateUpdate, OnGUI, end-of-frame coroutines and the destroys that were asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Frames
    {
        internal static List<GameObject> objects = new List<GameObject>();
        static List<Behaviour> behaviours = new List<Behaviour>();
        static List<Coroutine> routines = new List<Coroutine>();
        static List<Invocation> invokes = new List<Invocation>();
        static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        internal static List<string> guiText = new List<string>();
        static bool inFrame;

        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float next;
            public float rate;
        }

        /// <summary>The text that the last frame's OnGUI laid out, line by line.</summary>
        public static string[] ScreenText { get; private set; } = new string[0];

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            Time.frameCount++;
            Time.deltaTime = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            Time.time += Time.deltaTime;
            inFrame = true;
            try
            {
                foreach (Behaviour b in behaviours.ToArray())
                {
                    if (!b.isActiveAndEnabled || b.started) continue;
                    b.started = true;
                    IEnumerator r = Message(b, "Start") as IEnumerator;
                    if (r != null) Frames.StartRoutine((MonoBehaviour)b, r);
                }
                Each("Update");
                ResumeRoutines(false);
                foreach (Invocation i in invokes.ToArray())
                {
                    if (i.owner.destroyed) { invokes.Remove(i); continue; }
                    if (!i.owner.gameObject.activeInHierarchy || Time.time < i.next) continue;
                    // Nothing drops an invocation after it fires; it goes only when its owner is
                    // destroyed. With a rate of 0, next never moves past Time.time, so the method
                    // fires every frame from then on. In Unity, Invoke calls a method once and
                    // only InvokeRepeating repeats.
                    i.next += i.rate;
                    MethodInfo m = FindMessage(i.owner.GetType(), i.method, 0);
                    if (m != null) Invoke(i.owner, m, null);
                }
                Each("LateUpdate");
                guiText = new List<string>();
                // OnGUI runs once per frame here. Unity calls it several times a frame, once for
                // each GUI event such as layout and repaint.
                Each("OnGUI");
                ScreenText = guiText.ToArray();
                ResumeRoutines(true);
                foreach (KeyValuePair<Object, float> d in doomed.ToArray())
                {
                    if (d.Value > Time.time) continue;
                    doomed.Remove(d);
                    DestroyNow(d.Key);
                }
            }
            finally
            {
                inFrame = false;
            }
        }

        public static void Step(int count)
        {
            for (int i = 0; i < count; i++) Step();
        }

        /// <summary>Runs frames until the given engine time has passed.</summary>
        public static void RunFor(float seconds)
        {
            float end = Time.time + seconds;
            while (Time.time < end - 1e-4f) Step();
        }

        /// <summary>Runs frames paced in real time until stop answers true.</summary>
        public static void Run(Func<bool> stop)
        {
            System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
            double due = 0;
            while (!stop())
            {
                Step();
                due += Time.deltaTime;
                int wait = (int)((due - clock.Elapsed.TotalSeconds) * 1000);
                if (wait > 0) Thread.Sleep(wait);
            }
        }

        public static void SendPause(bool paused) { Broadcast("OnApplicationPause", paused); }

        public static void SendFocus(bool focused) { Broadcast("OnApplicationFocus", focused); }

        /// <summary>Destroys every object and sets the clock (and the frame rate) back.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
            objects.Clear();
            behaviours.Clear();
            routines.Clear();
            invokes.Clear();
            doomed.Clear();
            guiText = new List<string>();
            ScreenText = new string[0];
            Time.time = 0;
            Time.frameCount = 0;
            Time.deltaTime = 0;
            Application.targetFrameRate = -1;
        }

        static void Each(string message)
        {
            foreach (Behaviour b in behaviours.ToArray())
                if (b.isActiveAndEnabled && b.started) Message(b, message);
        }

        static void Broadcast(string message, bool value)
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (!b.isActiveAndEnabled) continue;
                MethodInfo m = FindMessage(b.GetType(), message, 1);
                if (m != null) Invoke(b, m, new object[] { value });
            }
        }

        internal static MethodInfo FindMessage(Type type, string name, int parameters)
        {
            string key = type.FullName + ":" + name + ":" + parameters;
            MethodInfo found;
            if (messages.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters) { found = m; break; }
            messages[key] = found;
            return found;
        }

        internal static object Message(Behaviour b, string name)
        {
            MethodInfo m = FindMessage(b.GetType(), name, 0);
            return m == null ? null : Invoke(b, m, null);
        }

        /// <summary>Calls a message; an exception is logged, as the engine does, and play goes on.</summary>
        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException ?? e;
                Debug.LogException(inner);
                return null;
            }
        }

        internal static void Attach(Behaviour b)
        {
            behaviours.Add(b);
            if (!b.gameObject.activeInHierarchy) return;
            b.awoken = true;
            Message(b, "Awake");
            if (b.enabled && !b.destroyed) Message(b, "OnEnable");
        }

        internal static List<Behaviour> BehavioursUnder(GameObject go, bool activeOnly)
        {
            List<Behaviour> list = new List<Behaviour>();
            Gather(go.transform, activeOnly, list);
            return list;
        }

        static void Gather(Transform t, bool activeOnly, List<Behaviour> list)
        {
            if (activeOnly && !t.gameObject.activeInHierarchy) return;
            foreach (Component c in t.gameObject.components)
                if (c is Behaviour && !c.destroyed) list.Add((Behaviour)c);
            foreach (Transform child in t.children.ToArray()) Gather(child, activeOnly, list);
        }

        internal static void ActivationChanged(GameObject go, List<Behaviour> before)
        {
            List<Behaviour> after = BehavioursUnder(go, true);
            foreach (Behaviour b in before)
                if (!after.Contains(b) && b.enabled && b.awoken) Message(b, "OnDisable");
            foreach (Behaviour b in after)
            {
                if (before.Contains(b)) continue;
                if (!b.awoken)
                {
                    b.awoken = true;
                    Message(b, "Awake");
                }
                if (b.enabled && !b.destroyed) Message(b, "OnEnable");
            }
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            if ((object)obj != null) doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.destroyed) return;
            GameObject go = obj as GameObject;
            // Destroying a Transform here destroys its whole GameObject. Unity refuses to destroy
            // a Transform and logs an error instead.
            if (go == null && obj is Transform) go = ((Transform)obj).gameObject;
            if (go == null)
            {
                Component c = obj as Component;
                if (c == null) { obj.destroyed = true; return; }
                Behaviour b = c as Behaviour;
                if (b != null && b.isActiveAndEnabled && b.awoken) Message(b, "OnDisable");
                if (b != null && b.awoken) Message(b, "OnDestroy");
                Forget(c);
                c.owner.components.Remove(c);
                return;
            }
            List<Behaviour> all = BehavioursUnder(go, false);
            foreach (Behaviour b in all)
                if (b.isActiveAndEnabled && b.awoken) Message(b, "OnDisable");
            foreach (Behaviour b in all)
                if (b.awoken) Message(b, "OnDestroy");
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components) Forget(c);
            foreach (Transform child in go.transform.children.ToArray()) MarkDestroyed(child.gameObject);
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            Behaviour b = c as Behaviour;
            if (b == null) return;
            behaviours.Remove(b);
            foreach (Coroutine r in routines.ToArray())
                if (r.owner == b) { r.done = true; routines.Remove(r); }
            invokes.RemoveAll(i => i.owner == b);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine();
            c.owner = owner;
            c.routines.Push(routine);
            routines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopRoutine(MonoBehaviour owner, Coroutine c)
        {
            if (c == null || c.owner != owner) return;
            c.done = true;
            routines.Remove(c);
        }

        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.routines.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    moved = false;
                    c.routines.Clear();
                    c.routines.Push(top);
                }
                if (!moved)
                {
                    c.routines.Pop();
                    if (c.routines.Count == 0) { c.done = true; routines.Remove(c); }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator) { c.routines.Push((IEnumerator)y); continue; }
                c.waitFor = y;
                c.resumeFrame = Time.frameCount + 1;
                if (y is WaitForSeconds) c.waitUntil = Time.time + ((WaitForSeconds)y).seconds;
                if (y is WaitForEndOfFrame && inFrame) c.resumeFrame = Time.frameCount;
                return;
            }
        }

        static void ResumeRoutines(bool endOfFrame)
        {
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
                {
                    c.done = true;
                    routines.Remove(c);
                    continue;
                }
                if ((c.waitFor is WaitForEndOfFrame) != endOfFrame || Time.frameCount < c.resumeFrame) continue;
                if (c.waitFor is WaitForSeconds && Time.time < c.waitUntil) continue;
                if (c.waitFor is WWW && !((WWW)c.waitFor).isDone) continue;
                if (c.waitFor is Coroutine && !((Coroutine)c.waitFor).done) continue;
                Advance(c);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            Invocation i = new Invocation();
            i.owner = owner;
            i.method = method;
            i.next = Time.time + time;
            i.rate = rate;
            invokes.Add(i);
        }

        /// <summary>Copies an object with its children and components, as Instantiate does.</summary>
        internal static Object Clone(Object original, Transform parent)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> copies = new List<Component>();
            GameObject copy = CopyTree(source, parent, map, copies);
            copy.name = source.name + "(Clone)";
            foreach (Component k in copies)
                for (Type t = k.GetType(); t != null && !IsEngineBase(t); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(k);
                        Object mapped;
                        // A field is pointed at its copy only when its own value is an object of
                        // the copied tree. References held inside arrays or lists still point into
                        // the original, whereas Unity's Instantiate remaps those as well.
                        if (v is Object && map.TryGetValue((Object)v, out mapped)) f.SetValue(k, mapped);
                    }
            foreach (Component k in copies)
                if (k is Behaviour) behaviours.Add((Behaviour)k);
            ActivationChanged(copy, new List<Behaviour>());
            return original is GameObject ? copy : map[original];
        }

        static bool IsEngineBase(Type t)
        {
            return t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object);
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> copies)
        {
            GameObject copy = new GameObject(source.name);
            copy.active = source.active;
            Transform t = copy.transform;
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            t.parentTransform = parent;
            if (parent != null) parent.children.Add(t);
            map[source] = copy;
            map[source.transform] = t;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component k = (Component)Activator.CreateInstance(c.GetType(), true);
                // Only public instance fields declared below the engine base types are copied.
                // Unity's Instantiate also copies private fields marked SerializeField and leaves
                // out fields marked NonSerialized; this copy does neither.
                for (Type ty = c.GetType(); ty != null && !IsEngineBase(ty); ty = ty.BaseType)
                    foreach (FieldInfo f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(c);
                        // Arrays are copied one level deep, and any other reference, a List
                        // included, is shared by the original and the copy. Unity's Instantiate
                        // gives the clone its own copies of serialized lists.
                        if (v is Array) v = ((Array)v).Clone();
                        f.SetValue(k, v);
                    }
                k.owner = copy;
                if (k is Behaviour) ((Behaviour)k).enabled = ((Behaviour)c).enabled;
                copy.components.Add(k);
                copies.Add(k);
                map[c] = k;
            }
            foreach (Transform child in source.transform.children.ToArray())
                if (!child.destroyed) CopyTree(child.gameObject, t, map, copies);
            return copy;
        }
    }
}
