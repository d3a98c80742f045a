// Stands in for Unity's UnityEngine.Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;
        // lifecycle flags kept by the World
        internal bool m_Awoken, m_EnableSent, m_Started;

        public Component() { m_GameObject = World.s_ConstructingOwner; }

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject?.m_Transform;
        public string tag { get => m_GameObject.tag; set => m_GameObject.tag = value; }
        internal override string GetNameInternal() => m_GameObject != null ? m_GameObject.m_Name : m_Name;
        internal override void SetNameInternal(string value) { if (m_GameObject != null) m_GameObject.m_Name = value ?? ""; else m_Name = value ?? ""; }
        public bool CompareTag(string tag) => m_GameObject.CompareTag(tag);

        /// <summary>Whether the engine counts this component as enabled (Behaviour/Collider/Renderer override).</summary>
        internal virtual bool IsEnabledInternal => true;
        // Seams for built-in components: called by the World at the same points as the script messages.
        internal virtual void EngineAwake() { }
        internal virtual void EngineOnEnable() { }
        internal virtual void EngineOnDisable() { }
        internal virtual void EngineOnDestroy() { }

        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => m_GameObject.GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => m_GameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>() => m_GameObject.GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => m_GameObject.GetComponentInParent<T>(false);
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        public bool enabled
        {
            get => m_Enabled;
            set
            {
                // A destroyed behaviour silently ignores this setter in this stub. In Unity,
                // setting enabled on a destroyed object throws a MissingReferenceException.
                if (m_Enabled == value || m_Destroyed) return;
                m_Enabled = value;
                World.Current.OnEnabledChanged(this);
            }
        }
        internal override bool IsEnabledInternal => m_Enabled;
        public bool isActiveAndEnabled => m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy && m_Awoken;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            return World.Current.Coroutines.Start(this, routine, null);
        }
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = MessageCache.FindMethod(GetType(), methodName, value != null ? 1 : 0, true);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
            IEnumerator routine;
            try { routine = (IEnumerator)m.Invoke(this, args); }
            catch (System.Reflection.TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
            if (routine == null) return null;
            return World.Current.Coroutines.Start(this, routine, methodName);
        }
        public void StopCoroutine(IEnumerator routine) { if (routine != null) World.Current.Coroutines.Stop(this, routine); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) World.Current.Coroutines.Stop(routine); }
        public void StopCoroutine(string methodName) { World.Current.Coroutines.StopByName(this, methodName); }
        public void StopAllCoroutines() { World.Current.Coroutines.StopAll(this); }

        // ---- invokes (scaled time, by method name) ----
        public void Invoke(string methodName, float time) { World.Current.Invokes.Add(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (repeatRate <= 1e-5f && repeatRate != 0f) throw new UnityException("Invoke repeat rate has to be larger than 0.00001F)");
            World.Current.Invokes.Add(this, methodName, time, repeatRate <= 0f ? -1f : repeatRate);
        }
        public void CancelInvoke(string methodName) { World.Current.Invokes.Cancel(this, methodName); }
        public bool IsInvoking(string methodName) => World.Current.Invokes.IsInvoking(this, methodName);
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }
}
