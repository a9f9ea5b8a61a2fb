// Unity engine stand-in: MonoBehaviour, coroutines, Invoke, and the frame loop that a host
// drives (FrameLoop.RunFrame, FrameLoop.Quit) in place of Unity's player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public partial class YieldInstruction { }
    public sealed partial class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }
    public partial class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float m_until;
        public WaitForSecondsRealtime(float time) { m_until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting => Time.realtimeSinceStartup < m_until;
    }
    public sealed partial class WaitForEndOfFrame : YieldInstruction { }
    public sealed partial class WaitForFixedUpdate : YieldInstruction { }
    public abstract partial class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public sealed partial class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_predicate;
        public WaitUntil(Func<bool> predicate) { m_predicate = predicate; }
        public override bool keepWaiting => !m_predicate();
    }
    public sealed partial class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_predicate;
        public WaitWhile(Func<bool> predicate) { m_predicate = predicate; }
        public override bool keepWaiting => m_predicate();
    }
    public partial class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; set; } = true;
        public float progress { get; set; } = 1f;
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
        /// <summary>
        /// Adding a handler after the operation is already done does not call it in this stub,
        /// whereas Unity calls a handler added to a finished operation at once.
        /// </summary>
        public event Action<AsyncOperation> completed;
        internal void Complete() { isDone = true; progress = 1f; completed?.Invoke(this); }
    }

    public sealed partial class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal MonoBehaviour m_owner;
        internal string m_methodName;
        internal IEnumerator m_routine;
        internal object m_wait;
        internal float m_waitUntil;
        internal bool m_done;
        internal bool m_endOfFrame;
    }

    public partial class MonoBehaviour : Behaviour
    {
        internal bool m_awoken, m_started, m_onEnableCalled;
        public bool useGUILayout { get; set; } = true;
        public bool runInEditMode { get; set; }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            // There is no check on the owner here, so the coroutine starts and takes its first
            // step even when the game object is inactive; Unity instead logs that the coroutine
            // couldn't be started and returns null. Here it is only dropped at the next
            // StepCoroutines, once its owner is found inactive.
            return FrameLoop.StartCoroutine(this, routine, null);
        }
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = FrameLoop.FindMethod(GetType(), methodName, value == null ? 0 : 1);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var routine = (IEnumerator)m.Invoke(this, value == null ? null : new[] { value });
            return FrameLoop.StartCoroutine(this, routine, methodName);
        }
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
        public void StopCoroutine(IEnumerator routine) => FrameLoop.StopCoroutines(this, c => c.m_routine == routine);
        public void StopCoroutine(Coroutine routine) => FrameLoop.StopCoroutines(this, c => c == routine);
        public void StopCoroutine(string methodName) => FrameLoop.StopCoroutines(this, c => c.m_methodName == methodName);
        public void StopAllCoroutines() => FrameLoop.StopCoroutines(this, c => true);

        public void Invoke(string methodName, float time) => FrameLoop.AddInvoke(this, methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => FrameLoop.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => FrameLoop.CancelInvoke(this, null);
        public void CancelInvoke(string methodName) => FrameLoop.CancelInvoke(this, methodName);
        public bool IsInvoking() => FrameLoop.IsInvoking(this, null);
        public bool IsInvoking(string methodName) => FrameLoop.IsInvoking(this, methodName);
        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>
    /// The stand-in's player loop. A host calls RunFrame once a frame and Quit at the end;
    /// messages, coroutines and Invoke run from here in Unity's order.
    /// </summary>
    public static class FrameLoop
    {
        sealed class InvokeEntry { public MonoBehaviour target; public string method; public float at; public float repeat; }
        sealed class DestroyEntry { public Object target; public float at; }
        sealed class AnimationEventEntry { public Animator animator; public int layer; public float start, at; public AnimationEvent evt; }

        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        static readonly List<DestroyEntry> s_destroys = new List<DestroyEntry>();
        static readonly List<AnimationEventEntry> s_animationEvents = new List<AnimationEventEntry>();
        static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly System.Diagnostics.Stopwatch s_clock = System.Diagnostics.Stopwatch.StartNew();
        public static bool QuitRequested { get; internal set; }
        public static float RealTime => (float)s_clock.Elapsed.TotalSeconds;

        /// <summary>Runs one frame: Start, Update, coroutines, Invoke, LateUpdate, OnGUI, end of frame, destroys.</summary>
        public static void RunFrame(float deltaTime)
        {
            Time.Advance(deltaTime);
            foreach (MonoBehaviour mb in s_behaviours.ToArray()) RunStart(mb);
            // FixedUpdate runs exactly once per RunFrame for each active and enabled behaviour,
            // whatever deltaTime is. Unity runs it zero or more times a frame to keep pace with
            // Time.fixedDeltaTime.
            foreach (MonoBehaviour mb in s_behaviours.ToArray()) if (mb.isActiveAndEnabled) { RunStart(mb); Invoke(mb, "FixedUpdate", null); }
            foreach (MonoBehaviour mb in s_behaviours.ToArray()) if (mb.isActiveAndEnabled) Invoke(mb, "Update", null);
            StepCoroutines(false);
            RunInvokes();
            RunAnimationEvents();
            foreach (MonoBehaviour mb in s_behaviours.ToArray()) if (mb.isActiveAndEnabled) Invoke(mb, "LateUpdate", null);
            Event.current = new Event { type = EventType.Repaint };
            foreach (MonoBehaviour mb in s_behaviours.ToArray()) if (mb.isActiveAndEnabled) Invoke(mb, "OnGUI", null);
            GUI.EndPass();
            StepCoroutines(true);
            Input.EndFrame();
            RunDestroys();
        }

        /// <summary>Ends the application: OnApplicationQuit to every behaviour, PlayerPrefs saved, then OnDisable and OnDestroy.</summary>
        public static void Quit()
        {
            QuitRequested = true;
            foreach (MonoBehaviour mb in s_behaviours.ToArray()) if (Object.IsAlive(mb)) Invoke(mb, "OnApplicationQuit", null);
            PlayerPrefs.Save();
            foreach (GameObject go in GameObject.s_all.ToArray()) if (go.transform.parent == null) go.DestroyNow();
        }

        public static void SendApplicationPause(bool paused)
        {
            foreach (MonoBehaviour mb in s_behaviours.ToArray()) if (mb.isActiveAndEnabled) Invoke(mb, "OnApplicationPause", paused);
        }

        /// <summary>Removes every object, behaviour, coroutine and timer: a fresh engine for the next run.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.s_all.ToArray()) go.DestroyNow();
            s_behaviours.Clear(); s_coroutines.Clear(); s_invokes.Clear(); s_destroys.Clear(); s_animationEvents.Clear();
            QuitRequested = false;
            Time.Reset();
            Input.ResetInputAxes();
            PlayerPrefs.Forget();
        }

        internal static void ComponentAdded(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            s_behaviours.Add(mb);
            if (mb.gameObject.activeInHierarchy) Awaken(mb);
        }

        static void Awaken(MonoBehaviour mb)
        {
            if (!mb.m_awoken)
            {
                mb.m_awoken = true;
                Invoke(mb, "Awake", null);
            }
            if (Object.IsAlive(mb) && mb.enabled && mb.gameObject.activeInHierarchy && !mb.m_onEnableCalled)
            {
                mb.m_onEnableCalled = true;
                Invoke(mb, "OnEnable", null);
            }
        }

        static void RunStart(MonoBehaviour mb)
        {
            if (mb.m_started || !mb.isActiveAndEnabled) return;
            mb.m_started = true;
            Invoke(mb, "Start", null);
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (!mb.gameObject.activeInHierarchy && active) continue;
                if (active) Awaken(mb);
                else if (mb.m_onEnableCalled)
                {
                    mb.m_onEnableCalled = false;
                    StopCoroutines(mb, c => true);
                    Invoke(mb, "OnDisable", null);
                }
            }
        }

        internal static void EnabledChanged(MonoBehaviour mb, bool enabled)
        {
            if (!mb.gameObject.activeInHierarchy) return;
            if (enabled) Awaken(mb);
            else if (mb.m_onEnableCalled)
            {
                mb.m_onEnableCalled = false;
                Invoke(mb, "OnDisable", null);
            }
        }

        internal static void BehaviourDestroyed(MonoBehaviour mb, bool wasActive)
        {
            if (mb.m_destroyed) return;
            if (mb.m_onEnableCalled) { mb.m_onEnableCalled = false; Invoke(mb, "OnDisable", null); }
            if (mb.m_awoken) Invoke(mb, "OnDestroy", null);
            StopCoroutines(mb, c => true);
            CancelInvoke(mb, null);
            s_behaviours.Remove(mb);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (s_destroys.Any(d => ReferenceEquals(d.target, obj))) return;
            s_destroys.Add(new DestroyEntry { target = obj, at = Time.time + delay });
        }

        static void RunDestroys()
        {
            foreach (DestroyEntry d in s_destroys.ToArray())
            {
                if (d.at > Time.time) continue;
                s_destroys.Remove(d);
                if (Object.IsAlive(d.target)) d.target.DestroyNow();
            }
        }

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            if (s_methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argCount);
            if (found == null && argCount == 1) found = FindMethod(type, name, 0);
            s_methods[key] = found;
            return found;
        }

        /// <summary>Calls a message such as "Update" on a behaviour; false when it has no such method.</summary>
        internal static bool Invoke(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, arg == null ? 0 : 1);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (result is IEnumerator e && (name == "Start" || m.ReturnType == typeof(IEnumerator))) StartCoroutine(mb, e, name);
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogException(ex.InnerException ?? ex);
            }
            return true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var co = new Coroutine { m_owner = owner, m_routine = routine, m_methodName = methodName };
            co.m_stack.Push(routine);
            s_coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in s_coroutines.Where(c => c.m_owner == (object)owner && which(c)).ToArray())
            {
                c.m_done = true;
                s_coroutines.Remove(c);
            }
        }

        static void StepCoroutines(bool endOfFrame)
        {
            // The snapshot is taken after Start and Update, so a coroutine started there this
            // frame is stepped a second time in the same frame; a yield return null there resumes
            // before the frame ends, where Unity waits for the next frame.
            foreach (Coroutine co in s_coroutines.ToArray())
            {
                if (co.m_done) continue;
                if (!Object.IsAlive(co.m_owner) || !co.m_owner.gameObject.activeInHierarchy) { co.m_done = true; s_coroutines.Remove(co); continue; }
                if (co.m_endOfFrame != endOfFrame) continue;
                if (Waiting(co)) continue;
                Step(co);
            }
        }

        static bool Waiting(Coroutine co)
        {
            switch (co.m_wait)
            {
                case WaitForSeconds _: return Time.time < co.m_waitUntil;
                case Coroutine inner: return !inner.m_done;
                case AsyncOperation op: return !op.isDone;
                case WWW www: return !www.isDone;
                default: return false;
            }
        }

        static void Step(Coroutine co)
        {
            co.m_wait = null;
            co.m_endOfFrame = false;
            while (co.m_stack.Count > 0)
            {
                IEnumerator top = co.m_stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                    co.m_done = true; s_coroutines.Remove(co);
                    return;
                }
                if (!more) { co.m_stack.Pop(); continue; }
                object y = top.Current;
                switch (y)
                {
                    case WaitForSeconds w: co.m_wait = w; co.m_waitUntil = Time.time + w.m_seconds; return;
                    case WaitForEndOfFrame _: co.m_endOfFrame = true; return;
                    case Coroutine inner: if (!inner.m_done) co.m_wait = inner; return;
                    case AsyncOperation op: co.m_wait = op; return;
                    case WWW www: co.m_wait = www; return;
                    case IEnumerator nested: co.m_stack.Push(nested); continue;
                    // Any other yielded value, null and WaitForFixedUpdate among them, resumes at
                    // the next StepCoroutines(false), after Update; Unity resumes
                    // WaitForFixedUpdate after the physics step instead.
                    default: return;
                }
            }
            co.m_done = true;
            s_coroutines.Remove(co);
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
            => s_invokes.Add(new InvokeEntry { target = mb, method = method, at = Time.time + time, repeat = repeat });

        internal static void CancelInvoke(MonoBehaviour mb, string method)
            => s_invokes.RemoveAll(i => i.target == (object)mb && (method == null || i.method == method));

        internal static bool IsInvoking(MonoBehaviour mb, string method)
            => s_invokes.Any(i => i.target == (object)mb && (method == null || i.method == method));

        /// <summary>The events of the clip named after the state an Animator starts, each due at its time (a stopped Animator sends none).</summary>
        internal static void AddAnimationEvents(Animator animator, int layer, int stateNameHash, float start)
        {
            AnimationClip clip = animator.runtimeAnimatorController?.animationClips.FirstOrDefault(c => Animator.StringToHash(c.name) == stateNameHash);
            if (clip == null || animator.speed <= 0f) return;
            foreach (AnimationEvent e in clip.events)
                s_animationEvents.Add(new AnimationEventEntry { animator = animator, layer = layer, start = start, at = start + e.time / animator.speed, evt = e });
        }

        /// <summary>Sends the due events whose Animator still plays the state they came with, with their string or else their int.</summary>
        static void RunAnimationEvents()
        {
            foreach (AnimationEventEntry e in s_animationEvents.ToArray())
            {
                if (e.at > Time.time) continue;
                s_animationEvents.Remove(e);
                // Only the string, or else the int, is sent, and a missing receiver is ignored.
                // Unity passes whichever of the float, int, string, object or AnimationEvent the
                // receiving method takes, and logs an error when no receiver exists.
                if (Object.IsAlive(e.animator) && e.animator.isActiveAndEnabled && e.animator.PlaysSince(e.layer, e.start))
                    e.animator.gameObject.SendMessage(e.evt.functionName, e.evt.stringParameter != "" ? e.evt.stringParameter : (object)e.evt.intParameter, SendMessageOptions.DontRequireReceiver);
            }
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_invokes.ToArray())
            {
                if (e.at > Time.time || !s_invokes.Contains(e)) continue;
                if (!Object.IsAlive(e.target)) { s_invokes.Remove(e); continue; }
                if (e.repeat > 0) e.at += e.repeat; else s_invokes.Remove(e);
                // A method name that doesn't exist is skipped silently, because Invoke returns
                // false; Unity logs an error that the method couldn't be called.
                if (e.target.isActiveAndEnabled || e.repeat <= 0) Invoke(e.target, e.method, null);
            }
        }

        /// <summary>Copies the serialized state of a component to its clone, pointing references into the copy.</summary>
        internal static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == "m_awoken" || f.Name == "m_started" || f.Name == "m_onEnableCalled") continue;
                    // Every instance field is copied, private and [NonSerialized] ones included,
                    // except the three lifecycle flags and dictionaries. Unity's Instantiate
                    // copies only serialized fields and leaves the rest at their initial values.
                    object v = f.GetValue(from);
                    // A dictionary is not serialized: the clone keeps its own (an Animator's states and parameters).
                    if (v is System.Collections.IDictionary) continue;
                    if (v != null && map.TryGetValue(v, out object mapped)) v = mapped;
                    else if (v != null && SerializedClass(f)) v = s_memberwiseClone.Invoke(v, null);
                    else if (v is System.Collections.IList list && (v is Array || v.GetType().IsGenericType) && !v.GetType().IsValueType)
                    {
                        // A serialized list or array of references gets its own copy, pointing into the copy too.
                        var copy = v is Array a ? (System.Collections.IList)Array.CreateInstance(a.GetType().GetElementType(), a.Length) : (System.Collections.IList)Activator.CreateInstance(v.GetType());
                        for (int i = 0; i < list.Count; i++) { object e = list[i] != null && map.TryGetValue(list[i], out object me) ? me : list[i]; if (copy is Array) copy[i] = e; else copy.Add(e); }
                        v = copy;
                    }
                    f.SetValue(to, v);
                }
            }
        }

        static readonly MethodInfo s_memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>A field Unity's serializer makes: public or [SerializeField], of a [Serializable] class of the game's own.</summary>
        static bool SerializedClass(FieldInfo f)
        {
            Type t = f.FieldType;
            return (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized && t.IsClass && !t.IsAbstract
                && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && !typeof(Object).IsAssignableFrom(t)
                && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        /// <summary>A new component's serialized class fields that nothing set are made, as Unity's serializer makes them (a copy gets its own in CopyFields).</summary>
        internal static void FillSerialized(Component c)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (SerializedClass(f) && f.GetValue(c) == null) f.SetValue(c, Activator.CreateInstance(f.FieldType, true));
        }
    }
}
