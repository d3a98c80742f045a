// Stand-in for Steamworks.NET: Callback<T>, CallResult<T> and the dispatcher that delivers them on
// SteamAPI.RunCallbacks().
using System;
using System.Collections.Generic;

namespace Steamworks
{
    /// <summary>
    /// The queue of pending callbacks and call results. Registrations are weak, as in Steam: a
    /// Callback or CallResult that its owner dropped is not called; a handler whose owner is a
    /// destroyed Unity object is not called either. Thread-safe.
    /// </summary>
    internal static class CallbackDispatcher
    {
        static readonly object s_lock = new object();
        static readonly List<KeyValuePair<Type, object>> s_queue = new List<KeyValuePair<Type, object>>();
        static readonly Dictionary<Type, List<WeakReference>> s_callbacks = new Dictionary<Type, List<WeakReference>>();
        static readonly Dictionary<ulong, object> s_results = new Dictionary<ulong, object>();
        static readonly List<WeakReference> s_callResults = new List<WeakReference>();
        static ulong s_nextCall = 1;

        internal static void Post<T>(T value) where T : struct
        {
            lock (s_lock) s_queue.Add(new KeyValuePair<Type, object>(typeof(T), value));
        }

        /// <summary>Starts an asynchronous call whose answer is already known; returns its handle.</summary>
        internal static SteamAPICall_t PostCallResult<T>(T value) where T : struct
        {
            lock (s_lock)
            {
                ulong handle = s_nextCall++;
                s_results[handle] = value;
                return new SteamAPICall_t(handle);
            }
        }

        internal static void Register(Type type, object callback)
        {
            lock (s_lock)
            {
                List<WeakReference> list;
                if (!s_callbacks.TryGetValue(type, out list)) { list = new List<WeakReference>(); s_callbacks[type] = list; }
                list.Add(new WeakReference(callback));
            }
        }

        internal static void RegisterCallResult(object callResult)
        {
            lock (s_lock) s_callResults.Add(new WeakReference(callResult));
        }

        internal static bool IsLive(Delegate handler)
        {
            if (handler == null) return false;
            UnityEngine.Object owner = handler.Target as UnityEngine.Object;
            // A destroyed Unity object equals null; a plain object is always live.
            return !(handler.Target is UnityEngine.Object) || owner != null;
        }

        /// <summary>Delivers what was queued before this call, in order, then the answered call results.</summary>
        internal static void Run()
        {
            List<KeyValuePair<Type, object>> queued;
            lock (s_lock)
            {
                queued = new List<KeyValuePair<Type, object>>(s_queue);
                s_queue.Clear();
            }
            foreach (KeyValuePair<Type, object> item in queued)
            {
                if (item.Key == typeof(UserStatsReceived_t)) SteamUserStats.MarkReceived();
                List<ICallbackTarget> targets = new List<ICallbackTarget>();
                lock (s_lock)
                {
                    List<WeakReference> list;
                    if (s_callbacks.TryGetValue(item.Key, out list))
                    {
                        list.RemoveAll(w => !w.IsAlive);
                        foreach (WeakReference w in list)
                        {
                            ICallbackTarget target = w.Target as ICallbackTarget;
                            if (target != null) targets.Add(target);
                        }
                    }
                }
                foreach (ICallbackTarget target in targets) target.Dispatch(item.Value, false);
            }

            List<KeyValuePair<ICallbackTarget, object>> answers = new List<KeyValuePair<ICallbackTarget, object>>();
            lock (s_lock)
            {
                s_callResults.RemoveAll(w => !w.IsAlive);
                foreach (WeakReference w in s_callResults)
                {
                    ICallResultTarget callResult = w.Target as ICallResultTarget;
                    if (callResult == null || callResult.Handle == 0) continue;
                    object answer;
                    if (s_results.TryGetValue(callResult.Handle, out answer))
                    {
                        s_results.Remove(callResult.Handle);
                        callResult.Handle = 0;
                        answers.Add(new KeyValuePair<ICallbackTarget, object>(callResult, answer));
                    }
                }
            }
            foreach (KeyValuePair<ICallbackTarget, object> answer in answers) answer.Key.Dispatch(answer.Value, false);
        }
    }

    internal interface ICallbackTarget
    {
        void Dispatch(object value, bool ioFailure);
    }

    internal interface ICallResultTarget : ICallbackTarget
    {
        ulong Handle { get; set; }
    }

    /// <summary>A registration for callbacks of type T, delivered by SteamAPI.RunCallbacks().</summary>
    public sealed class Callback<T> : ICallbackTarget where T : struct
    {
        public delegate void DispatchDelegate(T param);

        readonly DispatchDelegate m_func;

        Callback(DispatchDelegate func)
        {
            m_func = func;
        }

        public static Callback<T> Create(DispatchDelegate func)
        {
            Callback<T> callback = new Callback<T>(func);
            CallbackDispatcher.Register(typeof(T), callback);
            return callback;
        }

        void ICallbackTarget.Dispatch(object value, bool ioFailure)
        {
            if (CallbackDispatcher.IsLive(m_func)) m_func((T)value);
        }
    }

    /// <summary>Waits for the answer of one asynchronous call, set with Set(handle).</summary>
    public sealed class CallResult<T> : ICallResultTarget where T : struct
    {
        public delegate void APIDispatchDelegate(T param, bool bIOFailure);

        readonly APIDispatchDelegate m_func;
        ulong m_handle;

        CallResult(APIDispatchDelegate func)
        {
            m_func = func;
        }

        public static CallResult<T> Create(APIDispatchDelegate func)
        {
            CallResult<T> callResult = new CallResult<T>(func);
            CallbackDispatcher.RegisterCallResult(callResult);
            return callResult;
        }

        ulong ICallResultTarget.Handle { get { return m_handle; } set { m_handle = value; } }

        /// <summary>Waits for the call with this handle, replacing any call waited for before.</summary>
        public void Set(SteamAPICall_t hAPICall)
        {
            m_handle = hAPICall.m_SteamAPICall;
        }

        void ICallbackTarget.Dispatch(object value, bool ioFailure)
        {
            if (CallbackDispatcher.IsLive(m_func)) m_func((T)value, ioFailure);
        }
    }
}
