// Stands in for Unity's coroutine and Invoke machinery, the yield instructions and AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float m_WaitUntilTime = -1f;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (m_WaitUntilTime < 0f) m_WaitUntilTime = Time.realtimeSinceStartup + waitTime;
                bool wait = Time.realtimeSinceStartup + 1e-6f < m_WaitUntilTime;
                if (!wait) m_WaitUntilTime = -1f;
                return wait;
            }
        }
        public override void Reset() { m_WaitUntilTime = -1f; }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => !m_Predicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => m_Predicate();
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_Done;
        internal float m_Progress;
        public bool isDone => m_Done;
        public bool allowSceneActivation { get; set; } = true;
        /// <summary>
        /// Unity's AsyncOperation has a public completed event and a public progress property. Here
        /// the callback field is private and nothing in the class assigns it, so SetDone never has
        /// a callback to run. m_Progress has no public getter.
        /// </summary>
        Action<AsyncOperation> m_Completed;
        internal void SetDone()
        {
            if (m_Done) return;
            m_Done = true; m_Progress = 1f;
            var c = m_Completed; m_Completed = null;
            if (c != null) { try { c(this); } catch (Exception e) { Debug.LogException(e); } }
        }
    }

    internal enum WaitKind { NextFrame, Seconds, Custom, Coroutine, Async, EndOfFrame, Fixed }
    internal enum CoroutinePhase { Normal, Fixed, EndOfFrame }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal string m_MethodName;
        internal bool m_Done;
        internal WaitKind m_Kind;
        internal int m_WaitFrame;
        internal double m_Until;
        internal long m_FixedStep;
        internal bool m_YieldedInEnd;
        internal object m_WaitObj;
        internal Coroutine m_Nested;
        internal Coroutine() { }
    }

    internal sealed class CoroutineRunner
    {
        readonly World w;
        readonly List<Coroutine> all = new List<Coroutine>();
        CoroutinePhase? running;
        public CoroutineRunner(World world) { w = world; }

        public Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (owner == null || owner.m_Destroyed) return null;
            var go = owner.m_GameObject;
            if (go == null || !go.IsLive || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + (go != null ? go.name : "") + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_Owner = owner, m_Routine = routine, m_MethodName = name };
            all.Add(co);
            Advance(co);
            return co;
        }

        void Advance(Coroutine co)
        {
            if (co.m_Done) return;
            bool more;
            try { more = co.m_Routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (co.m_Done) return;
            if (!more) { co.m_Done = true; return; }
            SetWait(co, co.m_Routine.Current);
        }

        void SetWait(Coroutine co, object y)
        {
            co.m_WaitFrame = w.frameCount;
            co.m_WaitObj = null;
            co.m_Nested = null;
            switch (y)
            {
                case null: co.m_Kind = WaitKind.NextFrame; break;
                case WaitForSeconds s: co.m_Kind = WaitKind.Seconds; co.m_Until = w.time + s.m_Seconds; break;
                case WaitForEndOfFrame _: co.m_Kind = WaitKind.EndOfFrame; co.m_YieldedInEnd = running == CoroutinePhase.EndOfFrame; break;
                case WaitForFixedUpdate _: co.m_Kind = WaitKind.Fixed; co.m_FixedStep = w.fixedStepCount; break;
                case Coroutine c: co.m_Kind = WaitKind.Coroutine; co.m_WaitObj = c; break;
                case AsyncOperation op: co.m_Kind = WaitKind.Async; co.m_WaitObj = op; break;
                case CustomYieldInstruction cy: co.m_Kind = WaitKind.Custom; co.m_WaitObj = cy; break;
                case IEnumerator e:
                    {
                        var child = Start(co.m_Owner, e, null);
                        co.m_Kind = WaitKind.Coroutine; co.m_WaitObj = child; co.m_Nested = child;
                        break;
                    }
                default: co.m_Kind = WaitKind.NextFrame; break;
            }
        }

        bool Ready(Coroutine co, CoroutinePhase phase)
        {
            switch (co.m_Kind)
            {
                case WaitKind.EndOfFrame: return phase == CoroutinePhase.EndOfFrame && (w.frameCount > co.m_WaitFrame || !co.m_YieldedInEnd);
                case WaitKind.Fixed: return phase == CoroutinePhase.Fixed && w.fixedStepCount > co.m_FixedStep;
            }
            if (phase != CoroutinePhase.Normal || w.frameCount <= co.m_WaitFrame) return false;
            switch (co.m_Kind)
            {
                case WaitKind.Seconds: return w.time + 1e-6 >= co.m_Until;
                case WaitKind.Coroutine: { var c = co.m_WaitObj as Coroutine; return c == null || c.m_Done; }
                case WaitKind.Async: return ((AsyncOperation)co.m_WaitObj).isDone;
                case WaitKind.Custom:
                    try { return !((CustomYieldInstruction)co.m_WaitObj).keepWaiting; }
                    catch (Exception e) { Debug.LogException(e); co.m_Done = true; return false; }
                default: return true;
            }
        }

        public void Run(CoroutinePhase phase)
        {
            if (all.Count == 0) return;
            var prev = running; running = phase;
            try
            {
                foreach (var co in all.ToArray())
                {
                    if (co.m_Done) continue;
                    var o = co.m_Owner;
                    if (o == null || o.m_Destroyed || !o.m_GameObject.IsLive || !o.m_GameObject.activeInHierarchy) { Stop(co); continue; }
                    if (Ready(co, phase)) Advance(co);
                }
            }
            finally { running = prev; }
        }

        public void Compact() { all.RemoveAll(c => c.m_Done); }
        public void Stop(Coroutine co)
        {
            if (co == null || co.m_Done) return;
            co.m_Done = true;
            if (co.m_Nested != null) Stop(co.m_Nested);
        }
        public void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (var co in all.ToArray()) if (co.m_Owner == (object)owner && ReferenceEquals(co.m_Routine, routine)) Stop(co);
        }
        public void StopByName(MonoBehaviour owner, string name)
        {
            foreach (var co in all.ToArray()) if (co.m_Owner == (object)owner && co.m_MethodName != null && co.m_MethodName == name) Stop(co);
        }
        public void StopAll(MonoBehaviour owner)
        {
            foreach (var co in all.ToArray()) if ((object)co.m_Owner == owner) Stop(co);
        }
        public void StopAllOnObject(GameObject go)
        {
            foreach (var co in all.ToArray()) if (co.m_Owner != null && (object)co.m_Owner.m_GameObject == go) Stop(co);
        }
    }

    internal sealed class InvokeRunner
    {
        sealed class Entry { public MonoBehaviour owner; public string name; public double due; public float repeat; public int frame; public bool dead; }
        readonly World w;
        readonly List<Entry> entries = new List<Entry>();
        public InvokeRunner(World world) { w = world; }

        public void Add(MonoBehaviour owner, string name, float delay, float repeat)
        {
            entries.Add(new Entry { owner = owner, name = name, due = w.time + delay, repeat = repeat, frame = w.frameCount });
        }
        public void Cancel(MonoBehaviour owner, string name)
        {
            foreach (var e in entries) if ((object)e.owner == owner && (name == null || e.name == name)) e.dead = true;
        }
        public bool IsInvoking(MonoBehaviour owner, string name)
        {
            foreach (var e in entries) if (!e.dead && (object)e.owner == owner && (name == null || e.name == name)) return true;
            return false;
        }
        public void Run()
        {
            if (entries.Count == 0) return;
            foreach (var e in entries.ToArray())
            {
                if (e.dead) continue;
                if (e.owner == null || e.owner.m_Destroyed) { e.dead = true; continue; }
                if (w.frameCount <= e.frame || w.time + 1e-6 < e.due) continue;
                if (e.repeat > 0f) { e.due += e.repeat; e.frame = w.frameCount; } else e.dead = true;
                var m = MessageCache.FindMethod(e.owner.GetType(), e.name, 0, false);
                if (m == null) { Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.name + " couldn't be called."); continue; }
                w.Call(e.owner, m, null);
            }
            entries.RemoveAll(x => x.dead);
        }
    }

    /// <summary>Finds message methods by name on a class and its bases, any visibility, cached per type.</summary>
    internal static class MessageCache
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Cache = new Dictionary<(Type, string, int), MethodInfo>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>paramCount 1 falls back to a parameterless method, as SendMessage does.</summary>
        public static MethodInfo FindMethod(Type type, string name, int paramCount, bool coroutine)
        {
            var key = (type, name, paramCount);
            lock (s_Cache)
            {
                if (s_Cache.TryGetValue(key, out var m)) return m;
                m = Search(type, name, paramCount);
                if (m == null && paramCount == 1) m = Search(type, name, 0);
                s_Cache[key] = m;
                return m;
            }
        }
        static MethodInfo Search(Type type, string name, int paramCount)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var m in t.GetMethods(Flags))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == paramCount) return m;
            return null;
        }
    }
}
