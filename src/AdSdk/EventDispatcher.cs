using System;
using Telemetry;

namespace AdSdk
{
    /// <summary>AdSdk's name for the shared message bus (Telemetry.MessageBus).</summary>
    public static class EventDispatcher
    {
        public static void AddListener<T>(Action<T> handler, int priority, object owner) where T : EventTarget =>
            MessageBus.Instance.Subscribe(handler, priority, owner);
        public static void Register<T>(Action<T> handler, int priority, object owner) where T : EventTarget =>
            MessageBus.Instance.Subscribe(handler, priority, owner);
        public static void RemoveListener<T>(Action<T> handler, object owner) where T : EventTarget =>
            MessageBus.Instance.Unsubscribe(handler, owner);
        public static void RemoveOwner(object owner) => MessageBus.Instance.UnsubscribeTargetSafe(owner);
        public static void Send<T>(T message) where T : EventTarget => MessageBus.Instance.PublishNow(message);
        public static void Post<T>(T message) where T : EventTarget => MessageBus.Instance.PublishDeferred(message);
    }
}
