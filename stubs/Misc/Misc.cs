// Stand-ins for small third-party pieces: the obfuscator's marker attributes (inert), UnityTimer's
// Timer (run on StandIn.EngineHost's frame loop and clock) and iOS tracking-status support.
using System;
using System.Collections.Generic;
using StandIn;

namespace OPS.Obfuscator.Attribute
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class NotObfuscatedCauseAttribute : System.Attribute
    {
        public NotObfuscatedCauseAttribute(string cause) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class DoNotObfuscateClassAttribute : System.Attribute { }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class NotObfuscatedAttribute : System.Attribute { }
}

namespace UnityTimer
{
    public class Timer
    {
        private static readonly List<Timer> timers = new List<Timer>();
        private static bool hooked;

        private readonly Action onComplete;
        private readonly Action<float> onUpdate;
        private float start;

        public float duration { get; }
        public bool isLooped { get; }
        public bool isCompleted { get; private set; }
        public bool isCancelled { get; private set; }
        public bool isDone => isCompleted || isCancelled;

        private Timer(float duration, Action onComplete, Action<float> onUpdate, bool isLooped)
        {
            this.duration = duration;
            this.onComplete = onComplete;
            this.onUpdate = onUpdate;
            this.isLooped = isLooped;
            start = EngineHost.Clock;
        }

        public static Timer Register(float duration, Action onComplete, Action<float> onUpdate = null, bool isLooped = false, bool useRealTime = false, object autoDestroyOwner = null)
        {
            if (!hooked)
            {
                hooked = true;
                EngineHost.FrameUpdate += UpdateAll;
            }
            var t = new Timer(duration, onComplete, onUpdate, isLooped);
            timers.Add(t);
            return t;
        }

        public static void Cancel(Timer timer) => timer?.Cancel();
        public static void CancelAllRegisteredTimers()
        {
            foreach (var t in timers) t.isCancelled = true;
            timers.Clear();
        }

        public void Cancel() => isCancelled = true;

        private static void UpdateAll()
        {
            foreach (var t in timers.ToArray()) t.Update();
            timers.RemoveAll(t => t.isDone);
        }

        private void Update()
        {
            if (isDone) return;
            float elapsed = EngineHost.Clock - start;
            onUpdate?.Invoke(elapsed);
            if (elapsed < duration) return;
            onComplete?.Invoke();
            if (isLooped) start = EngineHost.Clock;
            else isCompleted = true;
        }
    }
}

namespace Unity.Advertisement.IosSupport
{
    public static class ATTrackingStatusBinding
    {
        public enum AuthorizationTrackingStatus { NOT_DETERMINED = 0, DENIED = 2, AUTHORIZED }

        /// <summary>What the device reports.</summary>
        public static AuthorizationTrackingStatus Status = AuthorizationTrackingStatus.NOT_DETERMINED;

        public static AuthorizationTrackingStatus GetAuthorizationTrackingStatus() => Status;
        public static void RequestAuthorizationTracking() { }
    }
}
