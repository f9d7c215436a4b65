/*
 * Gives subclasses seven protected helpers that each pass an action to Enqueue on the shared
 * UnityMainThreadDispatcher instance. All seven bodies are identical, so callers can use any of
 * them interchangeably.
 */
using System;

namespace AdSdk {
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]

    public class MainThreadDispatcherBase
    {
        protected void QueueOnMainThread(System.Action action)
        {
            // The action is not run here, only handed to Enqueue, so when it executes is up to the
            // dispatcher.
            UnityMainThreadDispatcher.Instance.Enqueue(action);
        }
        protected void PostToMainThread(Action action)
        {
            UnityMainThreadDispatcher.Instance.Enqueue(action);
        }
        protected void ScheduleOnMainThread(Action action)
        {
            UnityMainThreadDispatcher.Instance.Enqueue(action);
        }
        protected void RunOnMainThread(Action action)
        {
            UnityMainThreadDispatcher.Instance.Enqueue(action);
        }
        protected void DispatchToMainThread(Action action)
        {
            UnityMainThreadDispatcher.Instance.Enqueue(action);
        }

        protected void EnqueueOnMainThread(Action action)
        {
            UnityMainThreadDispatcher.Instance.Enqueue(action);
        }

        /// <summary>
        /// Despite the name, this also only enqueues and does not call the action synchronously.
        /// </summary>
        protected void InvokeOnMainThread(Action action)
        {
            UnityMainThreadDispatcher.Instance.Enqueue(action);
        }
    }
}
