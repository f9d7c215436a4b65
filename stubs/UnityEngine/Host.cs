// Stand-in driver for the host's part (the stand-in's own API, not engine API): boots the
// [RuntimeInitializeOnLoadMethod] hooks, runs frames (Awake, Start, Update, coroutines, timers),
// advances the clock by a fixed step and sends pause, resume and quit to the live components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class EngineHost
    {
        /// <summary>Seconds of engine time each frame adds to the clock.</summary>
        public static float FrameStep = 0.05f;

        private static readonly object gate = new object();
        private static readonly List<Object> objects = new List<Object>();
        private static readonly List<Component> components = new List<Component>();
        private static readonly List<Component> pendingStart = new List<Component>();
        private static readonly Queue<Action> mainThreadQueue = new Queue<Action>();
        internal static int pendingRequests;

        public static float Clock { get; private set; }
        public static event Action FrameUpdate;

        /// <summary>Runs the [RuntimeInitializeOnLoadMethod] methods of the loaded assemblies,
        /// the AfterAssembliesLoaded ones first.</summary>
        public static void Boot()
        {
            var hooks = new List<(RuntimeInitializeLoadType, MethodInfo)>();
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (var t in types)
                    foreach (var m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        RuntimeInitializeOnLoadMethodAttribute a;
                        try { a = m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>(); }
                        catch (TypeLoadException) { continue; } // another assembly's attribute that does not load here
                        if (a != null) hooks.Add((a.loadType, m));
                    }
            }
            foreach (var h in hooks.Where(h => h.Item1 == RuntimeInitializeLoadType.AfterAssembliesLoaded)) h.Item2.Invoke(null, null);
            foreach (var h in hooks.Where(h => h.Item1 != RuntimeInitializeLoadType.AfterAssembliesLoaded)) h.Item2.Invoke(null, null);
        }

        /// <summary>Destroys every object and forgets the saved-data cache, so the next run starts
        /// like a new process of the engine (static state of the scripts stays).</summary>
        public static void Reset()
        {
            foreach (var o in Snapshot(objects)) DestroyObject(o);
            lock (gate) { objects.Clear(); components.Clear(); pendingStart.Clear(); mainThreadQueue.Clear(); }
            PlayerPrefs.Reload();
            Application.openedUrls.Clear();
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        /// <summary>Runs frames until the condition holds; false if maxFrames pass first.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames = 2000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                Frame();
            }
            return condition();
        }

        public static void Pause(bool paused) => Broadcast("OnApplicationPause", paused);

        public static void Quit()
        {
            Broadcast("OnApplicationQuit");
            PlayerPrefs.Save();
        }

        /// <summary>Queues an action for the next frame on the frame loop's thread.</summary>
        public static void RunOnMainThread(Action action)
        {
            lock (gate) mainThreadQueue.Enqueue(action);
        }

        private static void Frame()
        {
            // While a web request is in flight the frames keep pace with real time, so the engine
            // clock and the network agree; otherwise a frame costs a millisecond.
            Thread.Sleep(Volatile.Read(ref pendingRequests) > 0 ? (int)(FrameStep * 1000) : 1);
            Clock += FrameStep;
            Action[] queued;
            lock (gate) { queued = mainThreadQueue.ToArray(); mainThreadQueue.Clear(); }
            foreach (var a in queued) a();
            foreach (var c in Snapshot(pendingStart))
            {
                lock (gate) pendingStart.Remove(c);
                if (!c.destroyed) Call(c, "Start");
            }
            foreach (var c in Ordered())
                if (!c.destroyed) Call(c, "Update");
            foreach (var c in Ordered())
                if (c is MonoBehaviour mb && !mb.destroyed) StepRoutines(mb);
            FrameUpdate?.Invoke();
        }

        private static IEnumerable<Component> Ordered() =>
            Snapshot(components).OrderBy(c => c.GetType().GetCustomAttribute<DefaultExecutionOrder>()?.order ?? 0);

        private static void StepRoutines(MonoBehaviour mb)
        {
            foreach (var r in mb.routines.ToArray())
            {
                if (mb.destroyed) return;
                if (!r.Stopped) r.Step();
            }
            mb.routines.RemoveAll(r => r.Stopped || r.Finished);
        }

        internal static void Register(Object o)
        {
            lock (gate) objects.Add(o);
        }

        internal static void Attach(Component c)
        {
            lock (gate) { objects.Add(c); components.Add(c); pendingStart.Add(c); }
            Call(c, "Awake");
            Call(c, "OnEnable");
        }

        internal static void DestroyObject(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var c in go.components.ToArray()) DestroyObject(c);
                obj.destroyed = true;
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb) foreach (var r in mb.routines) r.Stopped = true;
                Call(c, "OnDisable");
                Call(c, "OnDestroy");
                obj.destroyed = true;
                lock (gate) { components.Remove(c); pendingStart.Remove(c); }
            }
            else obj.destroyed = true;
            lock (gate) objects.Remove(obj);
        }

        internal static T Find<T>() where T : Object
        {
            foreach (var o in Snapshot(objects))
                if (o is T t && !o.destroyed) return t;
            return null;
        }

        private static void Broadcast(string message, params object[] args)
        {
            foreach (var c in Snapshot(components))
                if (!c.destroyed) Call(c, message, args);
        }

        private static void Call(Component c, string message, params object[] args)
        {
            var m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                args.Select(a => a.GetType()).ToArray(), null);
            if (m == null) return;
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        private static List<T> Snapshot<T>(List<T> list)
        {
            lock (gate) return list.ToList();
        }
    }

    /// <summary>One running coroutine: a stack of enumerators, with what the top one waits on.</summary>
    internal sealed class Routine
    {
        private readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object waitingOn;
        private float waitUntil;
        public readonly IEnumerator Root;
        public readonly Coroutine Handle = new Coroutine();
        public bool Stopped;
        public bool Finished;

        public Routine(MonoBehaviour owner, IEnumerator root)
        {
            this.owner = owner;
            Root = root;
            Handle.routine = this;
            stack.Push(root);
        }

        public void Step()
        {
            if (!Ready()) return;
            waitingOn = null;
            while (stack.Count > 0 && !Stopped)
            {
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finished = true;
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    continue;
                }
                var y = top.Current;
                switch (y)
                {
                    case null:
                        return;
                    case IEnumerator nested:
                        stack.Push(nested);
                        continue;
                    case WaitForSeconds w:
                        waitUntil = EngineHost.Clock + w.seconds;
                        waitingOn = w;
                        return;
                    case Coroutine c:
                        waitingOn = c;
                        return;
                    default:
                        waitingOn = y;
                        return;
                }
            }
            Finished = stack.Count == 0;
        }

        private bool Ready()
        {
            switch (waitingOn)
            {
                case null: return true;
                case WaitForSeconds _:
                    return EngineHost.Clock >= waitUntil;
                case AsyncOperation op: return op.isDone;
                case Coroutine c: return c.routine == null || c.routine.Finished || c.routine.Stopped;
                default: return true;
            }
        }
    }
}
