/*
 * Extension methods send events and listener registrations through the MessageBus singleton, keyed
 * by an owner object. Raise and Register differ only in timing: Raise queues the event with
 * PublishDeferred, while Register publishes it at once with PublishNow. The publish and listen
 * methods call EnsureInstance first, so the helper whose Update pumps the bus's pending actions
 * each frame exists. RemoveListener detaches one handler by owner, and Unregister detaches by
 * owner alone.
 */
namespace Telemetry
{
    using System;

    public static class EventExtensions
    {
        public static void Raise<TEvent>(this TEvent evt)
            where TEvent : EventTarget
        {
            EventSystemHelper.EnsureInstance();
            // Deferred, so handlers run when the bus handles pending work rather than inside this
            // call.
            MessageBus.Instance.PublishDeferred(evt);
        }

        /// <summary>
        /// 添加监听器
        /// </summary>
        public static void ListenWithPriority<TEvent>(this object owner, Action<TEvent> handler, int priority = 0) where TEvent : EventTarget
        {
            EventSystemHelper.EnsureInstance();
            MessageBus.Instance.Subscribe(handler, priority, owner);
        }

        public static void Register<TEvent>(this TEvent evt) where TEvent : EventTarget
        {
            EventSystemHelper.EnsureInstance();
            MessageBus.Instance.PublishNow(evt);
        }

        /// <summary>
        /// 移除监听器
        /// </summary>
        public static void RemoveListener<TEvent>(this object owner, Action<TEvent> handler) where TEvent : EventTarget
        {
            // No EnsureInstance here, so removal never creates the helper object.
            MessageBus.Instance.Unsubscribe<TEvent>(handler, owner);
        }

        /// <summary>
        /// 移除监听器
        /// </summary>
        public static void Unregister(this object owner)
        {
            MessageBus.Instance.UnsubscribeTargetSafe(owner);
        }

        /// <summary>
        /// 添加监听器
        /// </summary>
        public static void ListenScoped<TEvent>(this object owner, Action<TEvent> handler, int priority = 0) where TEvent : EventTarget
        {
            // Same arguments and the same Subscribe call as ListenWithPriority.
            EventSystemHelper.EnsureInstance();
            MessageBus.Instance.Subscribe(handler, priority, owner);
        }
    }
}
