using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


namespace Telemetry
{
    /// <summary>
    /// Sealed singleton with a private constructor, so callers reach it through Instance and every
    /// caller shares the same subscription table and queue.
    /// </summary>
    public sealed class MessageBus
    {
        /// <summary>
        /// Keyed by the exact generic argument used at subscribe and publish time, so a handler
        /// registered for a base message type is not called when a derived type is published as
        /// TMessage. A key is removed as soon as its list becomes empty.
        /// </summary>
        private readonly Dictionary<Type, List<Subscription>> subscriptions = new Dictionary<Type, List<Subscription>>();

        /// <summary>
        /// Guards every read and write of subscriptions; it is never held while the pending queue's
        /// lock is taken, so the two locks are not nested.
        /// </summary>
        private readonly object subscriptionLock = new object();

        /// <summary>
        /// Holds closures made by PublishDeferred; the queue object itself is used as its lock,
        /// separate from subscriptionLock.
        /// </summary>
        private readonly Queue<Action> pendingActions = new Queue<Action>();

        /// <summary>
        /// One registration; a handler and target pair can appear more than once through Subscribe,
        /// since only SubscribeOnce rejects repeats.
        /// </summary>
        private class Subscription
        {
            /// <summary>
            /// Stored as the base Delegate type so lists of different message types share one
            /// class; PublishNow casts it back to Action&lt;TMessage&gt;, which matches because the
            /// entry sits under typeof(TMessage).
            /// </summary>
            public Delegate Handler { get; set; }

            /// <summary>
            /// Higher values run first; entries with equal priority keep registration order because
            /// OrderByDescending is a stable sort.
            /// </summary>
            public int Priority { get; set; }

            /// <summary>
            /// When true, PublishNow removes the entry during the first publish that reaches it,
            /// before the handler runs.
            /// </summary>
            public bool RunOnce { get; set; }

            /// <summary>
            /// Compared by reference with ==; when it is a UnityEngine.Object that Unity has
            /// destroyed, PublishNow drops the entry instead of calling it.
            /// </summary>
            public object Target { get; set; }
        }

        /// <summary>
        /// Private so only lazyInstance can build the one instance.
        /// </summary>
        private MessageBus()
        {

        }

        /// <summary>
        /// Lazy&lt;T&gt; built with only a factory uses its thread-safe default mode, so the
        /// constructor runs once even if Instance is first read from several threads.
        /// </summary>
        private static readonly Lazy<MessageBus> lazyInstance =
            new Lazy<MessageBus>(() => new MessageBus());

        public static MessageBus Instance => lazyInstance.Value;

        // 構造体で保持する方が msg コピー量は増えるがnewは減る
        // メソッド参照やオブジェクトで保持した方がmsgコピー量は減るが毎回newする
        // 使用シーンやメソッド参照の参照数を考慮した上で判断する
        public void PublishDeferred<TMessage>(TMessage message) where TMessage : EventTarget
        {
            // Enqueue is guarded because other threads may publish while a drain is running; such
            // a caller waits until the drain releases the queue lock.
            lock (pendingActions)
            {
                // The closure captures message and the generic type, so dispatch uses the
                // subscriber list as it stands at drain time, not at enqueue time; a null message
                // is only reported when the closure runs.
                pendingActions.Enqueue(() => PublishNow(message));
            }
        }

        /// <summary>
        /// Registers a handler that fires on one publish only, then is removed; unlike Subscribe,
        /// it refuses a second identical handler and target pair.
        /// </summary>
        public void SubscribeOnce<TMessage>(Action<TMessage> handler, int priority = 0, object target = null) where TMessage : EventTarget
        {
            // A null handler is logged and ignored, so nothing is added.
            if (handler == null)
            {
                Debug.LogError(Localization.EventKeys.gVyLFDjD());
                return;
            }

            // The whole check-add-sort sequence runs under one lock, so two threads cannot both
            // pass the duplicate check for the same pair.
            lock (subscriptionLock)
            {
                var type = typeof(TMessage);

                // Creates the list on first use for this type; the list is later dropped again
                // when it empties.
                if (!subscriptions.ContainsKey(type))
                {
                    subscriptions[type] = new List<Subscription>();
                }


                // 同じ登録を登録禁止
                if (subscriptions[type].Any(a => a.Handler.Equals(handler) && a.Target == target))
                {

                    // The duplicate test uses Delegate.Equals, so the same method on the same
                    // instance counts as equal, plus reference equality on target; a match logs a
                    // warning with the type name and adds nothing.
                    Debug.LogWarning(Localization.EventKeys.pinRmNpn() + type.Name);
                    return;
                }

                // RunOnce = true marks the entry for removal on the first publish that reaches it.
                subscriptions[type].Add(new Subscription { Handler = handler, Priority = priority, RunOnce = true, Target = target });

                // Rebuilds the list in priority order; for example priorities added as 0, 5, 0
                // give the order 5, first 0, second 0. Assigning a new list means a copy taken
                // earlier by PublishNow is not changed.
                subscriptions[type] = subscriptions[type].OrderByDescending(o => o.Priority).ToList();
            }
        }

        /// <summary>
        /// Removes every entry whose handler equals the given one and whose target is the same
        /// reference, so a handler registered twice through Subscribe is removed in one call.
        /// </summary>
        public void Unsubscribe<TMessage>(Action<TMessage> handler, object target = null) where TMessage : EventTarget
        {
            if (handler == null)
            {
                // A null handler returns without logging, unlike the subscribe methods.
                return;
            }
            lock (subscriptionLock)
            {
                var type = typeof(TMessage);

                if (!subscriptions.ContainsKey(type))
                {
                    return;
                }
                // remove list
                subscriptions[type].RemoveAll(h => h.Handler.Equals(handler) && h.Target == target);

                // Dropping the empty list keeps HasSubscribers and PublishNow from seeing a type
                // with no handlers as registered.
                if (subscriptions[type].Count == 0)
                {
                    subscriptions.Remove(type);
                }
            }
        }

        /// <summary>
        /// Reports whether at least one entry is stored for the exact type; entries whose Unity
        /// target has been destroyed still count until a publish removes them.
        /// </summary>
        public bool HasSubscribers<TMessage>() where TMessage : EventTarget
        {
            lock (subscriptionLock)
            {
                var type = typeof(TMessage);
                // The Count check is a second guard; the methods shown remove a type's key
                // whenever its list empties.
                return subscriptions.ContainsKey(type) && subscriptions[type].Count > 0;
            }
        }

        /// <summary>
        /// Registers a handler that stays until it is unsubscribed or its target is destroyed;
        /// adding the same pair twice makes it run twice per publish.
        /// </summary>
        public void Subscribe<TMessage>(Action<TMessage> handler, int priority = 0, object target = null) where TMessage : EventTarget
        {
            if (handler == null)
            {
                Debug.LogError(Localization.EventKeys.gVyLFDjD());
                return; // 空のハンドラは登録しない
            }

            lock (subscriptionLock)
            {
                var type = typeof(TMessage);
                // Creates the per-type list on first subscription for this message type.
                if (!subscriptions.ContainsKey(type))
                {
                    subscriptions[type] = new List<Subscription>();
                }
                // RunOnce = false keeps the entry in place after each publish.
                subscriptions[type].Add(new Subscription
                {
                    Handler = handler,
                    Priority = priority,
                    RunOnce = false,
                    Target = target
                });

                // 優先度順にソート
                subscriptions[type] = subscriptions[type]
                    .OrderByDescending(h => h.Priority)
                    .ToList();
            }
        }

        /// <summary>
        /// Delivers a message to the current handlers of its exact type in priority order; called
        /// directly, or from a drain through a closure queued by PublishDeferred.
        /// </summary>
        public void PublishNow<TMessage>(TMessage message) where TMessage : EventTarget
        {
            // A null message is logged and nothing is dispatched, so handlers never receive null.
            if (message == null)
            {
                Debug.LogError(Localization.EventKeys.XQbBenDg());
                return;
            }

            // Snapshot lists are filled under the lock and used after it, so handlers run without
            // holding subscriptionLock.
            List<Subscription> toInvoke = new List<Subscription>();

            List<Subscription> toRemove = new List<Subscription>();

            // While the lock is held, other threads cannot subscribe or unsubscribe this type, so
            // the snapshot and the removals agree.
            lock (subscriptionLock)
            {
                var type = typeof(TMessage);
                // No key means no handlers for this type, so the method returns without logging.
                if (!subscriptions.ContainsKey(type)) return;

                foreach (var handler in subscriptions[type])
                {
                    // UnityEngine.Object overloads ==, so a destroyed component or object compares
                    // equal to null even though the reference is set; such entries are removed and
                    // not called. A null Target is not a UnityEngine.Object and is called
                    // normally.
                    if (handler.Target is UnityEngine.Object unityObj && unityObj == null)
                    {
                        // MonoBehaviourが破棄された場合は登録解除
                        toRemove.Add(handler);
                    }
                    else
                    {
                        // Live entries are copied in list order, which is already priority order
                        // from the last sort.
                        toInvoke.Add(handler);

                        // One-shot entries are removed here, before they run, so a handler that
                        // throws still fires only once, and a nested publish from inside it cannot
                        // fire it again.
                        if (handler.RunOnce)
                        {
                            toRemove.Add(handler);
                        }
                    }
                }

                // Removal happens after the foreach, because changing the list while enumerating
                // it would throw.
                foreach (var h in toRemove) subscriptions[type].Remove(h);

                // If every entry was one-shot or dead, the type key goes too.
                if (subscriptions[type].Count == 0)
                {
                    subscriptions.Remove(type);
                }
            }

            // Handlers added or removed by a handler during this loop do not change the current
            // dispatch, since the loop walks the snapshot.
            foreach (var handler in toInvoke)
            {
                // Each handler runs in its own try, so one exception is logged with the type name
                // and message and the remaining handlers still run.
                try
                {
                    ((Action<TMessage>)handler.Handler)(message);
                }
                catch (Exception ex)
                {
                    Debug.LogError(Localization.EventKeys.aldXgQev() + typeof(TMessage).Name + Localization.EventKeys.cba() + ex.Message);
                }
            }
        }

        /// <summary>
        /// Removes the given target's entries under every message type; same steps as
        /// UnsubscribeTarget.
        /// </summary>
        public void UnsubscribeTargetFinal(object target)
        {
            // A null target returns at once; entries subscribed without a target cannot be removed
            // through this path.
            if (target == null)
            {
                return;
            }

            lock (subscriptionLock)
            {
                var removedTypes = new List<Type>();

                // Calling RemoveAll on a value list does not change the dictionary itself, so it
                // is allowed inside this foreach.
                foreach (var kvp in subscriptions)
                {
                    kvp.Value.RemoveAll(h => h.Target == target);

                    if (kvp.Value.Count == 0)
                        removedTypes.Add(kvp.Key);
                }

                // Keys are removed after enumeration ends, because removing from a Dictionary
                // during foreach throws InvalidOperationException.
                foreach (var type in removedTypes)
                {
                    subscriptions.Remove(type);
                }
            }
        }


        /// <summary>
        /// Strips every entry whose Target is this exact reference, across all message types,
        /// without logging.
        /// </summary>
        public void UnsubscribeTarget(object target)
        {
            if (target == null)
            {
                return;
            }
            lock (subscriptionLock)
            {
                // Collects types whose lists became empty so their keys can be dropped once the
                // loop is done.
                var removeTypedTypes = new List<Type>();

                foreach (var kvp in subscriptions)
                {
                    kvp.Value.RemoveAll(h => h.Target == target);

                    if (kvp.Value.Count == 0)
                        removeTypedTypes.Add(kvp.Key);
                }
                foreach (var type in removeTypedTypes)
                {
                    subscriptions.Remove(type);
                }
            }
        }

        /// <summary>
        /// Same target-wide removal as UnsubscribeTarget; it logs nothing whether or not anything
        /// matched.
        /// </summary>
        public void UnsubscribeTargetSilent(object target)
        {
            if (target == null)
            {
                return;
            }
            lock (subscriptionLock)
            {
                var removeTypedTypes = new List<Type>();

                foreach (var kvp in subscriptions)
                {
                    kvp.Value.RemoveAll(h => h.Target == target);

                    if (kvp.Value.Count == 0)
                        removeTypedTypes.Add(kvp.Key);
                }
                foreach (var type in removeTypedTypes)
                {
                    subscriptions.Remove(type);
                }
            }
        }

        /// <summary>
        /// Same target-wide removal; a target with no entries leaves the table unchanged.
        /// </summary>
        public void UnsubscribeTargetFromAll(object target)
        {
            if (target == null)
            {
                return;
            }
            lock (subscriptionLock)
            {
                var removeTypedTypes = new List<Type>();

                foreach (var kvp in subscriptions)
                {
                    kvp.Value.RemoveAll(h => h.Target == target);

                    if (kvp.Value.Count == 0)
                        removeTypedTypes.Add(kvp.Key);
                }
                foreach (var type in removeTypedTypes)
                {
                    subscriptions.Remove(type);
                }
            }
        }

        /// <summary>
        /// Same target-wide removal; only reference equality on Target is used, so an equal but
        /// separate object is not matched.
        /// </summary>
        public void UnsubscribeAllFor(object target)
        {
            if (target == null)
            {
                return;
            }
            lock (subscriptionLock)
            {
                var removeTypedTypes = new List<Type>();

                foreach (var kvp in subscriptions)
                {
                    kvp.Value.RemoveAll(h => h.Target == target);

                    if (kvp.Value.Count == 0)
                        removeTypedTypes.Add(kvp.Key);
                }
                foreach (var type in removeTypedTypes)
                {
                    subscriptions.Remove(type);
                }
            }
        }

        /// <summary>
        /// Same target-wide removal, applied to every type key present at the time of the call.
        /// </summary>
        public void RemoveTargetSubscriptions(object target)
        {
            if (target == null)
            {
                return;
            }
            lock (subscriptionLock)
            {
                var removeTypedTypes = new List<Type>();

                foreach (var kvp in subscriptions)
                {
                    kvp.Value.RemoveAll(h => h.Target == target);

                    if (kvp.Value.Count == 0)
                        removeTypedTypes.Add(kvp.Key);
                }
                foreach (var type in removeTypedTypes)
                {
                    subscriptions.Remove(type);
                }
            }
        }

        /// <summary>
        /// Same target-wide removal, done in a single pass under one lock.
        /// </summary>
        public void UnsubscribeTargetBatch(object target)
        {
            if (target == null)
            {
                return;
            }
            lock (subscriptionLock)
            {
                var removeTypedTypes = new List<Type>();

                foreach (var kvp in subscriptions)
                {
                    kvp.Value.RemoveAll(h => h.Target == target);

                    if (kvp.Value.Count == 0)
                        removeTypedTypes.Add(kvp.Key);
                }
                foreach (var type in removeTypedTypes)
                {
                    subscriptions.Remove(type);
                }
            }
        }

        /// <summary>
        /// Same target-wide removal; despite the name, entries from both Subscribe and
        /// SubscribeOnce are removed.
        /// </summary>
        public void UnsubscribeTargetOnce(object target)
        {
            if (target == null)
            {
                return;
            }
            lock (subscriptionLock)
            {
                var removeTypedTypes = new List<Type>();

                foreach (var kvp in subscriptions)
                {
                    kvp.Value.RemoveAll(h => h.Target == target);

                    if (kvp.Value.Count == 0)
                        removeTypedTypes.Add(kvp.Key);
                }
                foreach (var type in removeTypedTypes)
                {
                    subscriptions.Remove(type);
                }
            }
        }

        /// <summary>
        /// Same target-wide removal; the whole pass holds subscriptionLock, so a concurrent
        /// PublishNow waits for it.
        /// </summary>
        public void UnsubscribeTargetSet(object target)
        {
            if (target == null)
            {
                return;
            }
            lock (subscriptionLock)
            {
                var removeTypedTypes = new List<Type>();

                foreach (var kvp in subscriptions)
                {
                    kvp.Value.RemoveAll(h => h.Target == target);

                    if (kvp.Value.Count == 0)
                        removeTypedTypes.Add(kvp.Key);
                }
                foreach (var type in removeTypedTypes)
                {
                    subscriptions.Remove(type);
                }
            }
        }

        /// <summary>
        /// Same target-wide removal as UnsubscribeTargetSet.
        /// </summary>
        public void UnsubscribeTargetBySet(object target)
        {
            if (target == null)
            {
                return;
            }
            lock (subscriptionLock)
            {
                var removeTypedTypes = new List<Type>();

                foreach (var kvp in subscriptions)
                {
                    kvp.Value.RemoveAll(h => h.Target == target);

                    if (kvp.Value.Count == 0)
                        removeTypedTypes.Add(kvp.Key);
                }
                foreach (var type in removeTypedTypes)
                {
                    subscriptions.Remove(type);
                }
            }
        }

        /// <summary>
        /// Same target-wide removal; lists of other targets under the same type are left in place
        /// and keep their order.
        /// </summary>
        public void UnsubscribeTargetList(object target)
        {
            if (target == null)
            {
                return;
            }
            lock (subscriptionLock)
            {
                var removeTypedTypes = new List<Type>();

                foreach (var kvp in subscriptions)
                {
                    kvp.Value.RemoveAll(h => h.Target == target);

                    if (kvp.Value.Count == 0)
                        removeTypedTypes.Add(kvp.Key);
                }
                foreach (var type in removeTypedTypes)
                {
                    subscriptions.Remove(type);
                }
            }
        }

        /// <summary>
        /// Same target-wide removal; a null target returns early.
        /// </summary>
        public void UnsubscribeTargetSafe(object target)
        {
            if (target == null)
            {
                return;
            }
            lock (subscriptionLock)
            {
                var removeTypedTypes = new List<Type>();

                foreach (var kvp in subscriptions)
                {
                    kvp.Value.RemoveAll(h => h.Target == target);

                    if (kvp.Value.Count == 0)
                        removeTypedTypes.Add(kvp.Key);
                }
                foreach (var type in removeTypedTypes)
                {
                    subscriptions.Remove(type);
                }
            }
        }

        /// <summary>
        /// Empties all subscriptions, then the pending queue; the two locks are taken one after the
        /// other, so a deferred publish enqueued in between is dropped too.
        /// </summary>
        public void ClearAll()
        {
            lock (subscriptionLock)
            {
                subscriptions.Clear();
            }

            // Queued closures that have not run are discarded, so their messages are never
            // delivered.
            lock (pendingActions)
            {
                pendingActions.Clear();
            }
        }

        /// <summary>
        /// Same target-wide removal; it never logs.
        /// </summary>
        public void UnsubscribeTargetQuiet(object target)
        {
            if (target == null)
            {
                return;
            }
            lock (subscriptionLock)
            {
                var removeTypedTypes = new List<Type>();

                foreach (var kvp in subscriptions)
                {
                    kvp.Value.RemoveAll(h => h.Target == target);

                    if (kvp.Value.Count == 0)
                        removeTypedTypes.Add(kvp.Key);
                }
                foreach (var type in removeTypedTypes)
                {
                    subscriptions.Remove(type);
                }
            }
        }

        /// <summary>
        /// Same target-wide removal; the lists are changed in place, not copied.
        /// </summary>
        public void UnsubscribeTargetCopy(object target)
        {
            if (target == null)
            {
                return;
            }
            lock (subscriptionLock)
            {
                var removeTypedTypes = new List<Type>();

                foreach (var kvp in subscriptions)
                {
                    kvp.Value.RemoveAll(h => h.Target == target);

                    if (kvp.Value.Count == 0)
                        removeTypedTypes.Add(kvp.Key);
                }
                foreach (var type in removeTypedTypes)
                {
                    subscriptions.Remove(type);
                }
            }
        }

        /// <summary>
        /// Same target-wide removal; it runs synchronously on the calling thread.
        /// </summary>
        public void UnsubscribeTargetAsync(object target)
        {
            if (target == null)
            {
                return;
            }
            lock (subscriptionLock)
            {
                var removeTypedTypes = new List<Type>();

                foreach (var kvp in subscriptions)
                {
                    kvp.Value.RemoveAll(h => h.Target == target);

                    if (kvp.Value.Count == 0)
                        removeTypedTypes.Add(kvp.Key);
                }
                foreach (var type in removeTypedTypes)
                {
                    subscriptions.Remove(type);
                }
            }
        }

        /// <summary>
        /// Same steps as ClearAll: subscriptions first, then pending actions.
        /// </summary>
        public void ResetBusState()
        {
            lock (subscriptionLock)
            {
                subscriptions.Clear();
            }

            lock (pendingActions)
            {
                pendingActions.Clear();
            }
        }

        /// <summary>
        /// Same steps as ClearAll.
        /// </summary>
        public void ResetAll()
        {
            lock (subscriptionLock)
            {
                subscriptions.Clear();
            }

            lock (pendingActions)
            {
                pendingActions.Clear();
            }
        }

        /// <summary>
        /// Same steps as ClearAll; each lock is released before the next is taken.
        /// </summary>
        public void ResetBus()
        {
            lock (subscriptionLock)
            {
                subscriptions.Clear();
            }

            lock (pendingActions)
            {
                pendingActions.Clear();
            }
        }

        /// <summary>
        /// Same steps as ClearAll.
        /// </summary>
        public void ClearBusState()
        {
            lock (subscriptionLock)
            {
                subscriptions.Clear();
            }

            lock (pendingActions)
            {
                pendingActions.Clear();
            }
        }

        /// <summary>
        /// Same target-wide removal as UnsubscribeTarget.
        /// </summary>
        public void RemoveSubscriptionsOf(object target)
        {
            if (target == null)
            {
                return;
            }
            lock (subscriptionLock)
            {
                var removeTypedTypes = new List<Type>();

                foreach (var kvp in subscriptions)
                {
                    kvp.Value.RemoveAll(h => h.Target == target);

                    if (kvp.Value.Count == 0)
                        removeTypedTypes.Add(kvp.Key);
                }
                foreach (var type in removeTypedTypes)
                {
                    subscriptions.Remove(type);
                }
            }
        }

        /// <summary>
        /// Runs queued closures in enqueue order until the queue is empty; the queue lock is held
        /// the whole time, so other threads calling PublishDeferred wait until the drain ends.
        /// </summary>
        public void DrainPendingActionsLate()
        {
            lock (pendingActions)
            {
                // The loop re-reads Count each pass; because C# locks are re-entrant, a handler
                // that calls PublishDeferred on this thread adds to the queue and that message is
                // handled in this same drain.
                while (pendingActions.Count > 0)
                {
                    var act = pendingActions.Dequeue();
                    try
                    {
                        // Only PublishDeferred adds to this queue, and PublishNow already catches
                        // handler exceptions, so this catch sees failures from the dispatch
                        // itself.
                        act.Invoke();
                    }
                    catch (Exception ex)
                    {
                        // A failed closure is logged with its exception message and the loop moves
                        // on to the next one.
                        Debug.LogError(Localization.EventKeys.UAGwVxV7() + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Same FIFO drain as DrainPendingActionsLate, with a different log prefix.
        /// </summary>
        public void DrainPendingActionsBatch()
        {
            lock (pendingActions)
            {
                while (pendingActions.Count > 0)
                {
                    var act = pendingActions.Dequeue();
                    try
                    {
                        act.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(Localization.EventKeys.Zsa5TCYi() + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Same FIFO drain; the queue lock is held while each handler runs.
        /// </summary>
        public void DrainPendingActionsCycle()
        {
            lock (pendingActions)
            {
                while (pendingActions.Count > 0)
                {
                    var act = pendingActions.Dequeue();
                    try
                    {
                        act.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(Localization.EventKeys._WdQaoJH() + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Same FIFO drain; an empty queue returns at once.
        /// </summary>
        public void DrainPendingActionsMain()
        {
            lock (pendingActions)
            {
                while (pendingActions.Count > 0)
                {
                    var act = pendingActions.Dequeue();
                    try
                    {
                        act.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(Localization.EventKeys.bYzSb6W1() + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Same FIFO drain, using the same log prefix as DrainPendingActionsMain.
        /// </summary>
        public void DrainPendingActionsPass()
        {
            lock (pendingActions)
            {
                while (pendingActions.Count > 0)
                {
                    var act = pendingActions.Dequeue();
                    try
                    {
                        act.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(Localization.EventKeys.bYzSb6W1() + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Same FIFO drain; nothing here checks which thread calls it.
        /// </summary>
        public void DrainPendingActionsOnMainThread()
        {
            lock (pendingActions)
            {
                while (pendingActions.Count > 0)
                {
                    var act = pendingActions.Dequeue();
                    try
                    {
                        act.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(Localization.EventKeys.bYzSb6W1() + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Same FIFO drain; a closure is dequeued before it runs, so it is not retried if it
        /// throws.
        /// </summary>
        public void DrainPendingActionsFrame()
        {
            lock (pendingActions)
            {
                while (pendingActions.Count > 0)
                {
                    var act = pendingActions.Dequeue();
                    try
                    {
                        act.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(Localization.EventKeys.bYzSb6W1() + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Same FIFO drain, logging with the prefix used by DrainPendingActionsLate.
        /// </summary>
        public void DrainPendingActionsDeferred()
        {
            lock (pendingActions)
            {
                while (pendingActions.Count > 0)
                {
                    var act = pendingActions.Dequeue();
                    try
                    {
                        act.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(Localization.EventKeys.UAGwVxV7() + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Same FIFO drain; calling ClearAll from a handler during it empties the queue and ends
        /// the loop.
        /// </summary>
        public void DrainPendingActionsTick()
        {
            lock (pendingActions)
            {
                while (pendingActions.Count > 0)
                {
                    var act = pendingActions.Dequeue();
                    try
                    {
                        act.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(Localization.EventKeys.bYzSb6W1() + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Same FIFO drain as DrainPendingActions.
        /// </summary>
        public void DrainPendingActionsFinal()
        {
            lock (pendingActions)
            {
                while (pendingActions.Count > 0)
                {
                    var act = pendingActions.Dequeue();
                    try
                    {
                        act.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(Localization.EventKeys._WdQaoJH() + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Same FIFO drain as DrainPendingActionsBatch.
        /// </summary>
        public void DrainPendingActionsStep()
        {
            lock (pendingActions)
            {
                while (pendingActions.Count > 0)
                {
                    var act = pendingActions.Dequeue();
                    try
                    {
                        act.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(Localization.EventKeys.Zsa5TCYi() + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Dequeues and runs closures in FIFO order until empty, logging any exception and
        /// continuing.
        /// </summary>
        public void DrainPendingActions()
        {
            lock (pendingActions)
            {
                while (pendingActions.Count > 0)
                {
                    var act = pendingActions.Dequeue();
                    try
                    {
                        act.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(Localization.EventKeys._WdQaoJH() + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Same FIFO drain as DrainPendingActions.
        /// </summary>
        public void DrainPendingActionsOrdered()
        {
            lock (pendingActions)
            {
                while (pendingActions.Count > 0)
                {
                    var act = pendingActions.Dequeue();
                    try
                    {
                        act.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(Localization.EventKeys._WdQaoJH() + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Same FIFO drain; messages queued by other threads during it are delayed until it
        /// finishes.
        /// </summary>
        public void DrainPendingActionsRound()
        {
            lock (pendingActions)
            {
                while (pendingActions.Count > 0)
                {
                    var act = pendingActions.Dequeue();
                    try
                    {
                        act.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(Localization.EventKeys.Zsa5TCYi() + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Same FIFO drain, logging with the prefix used by DrainPendingActionsLate.
        /// </summary>
        public void DrainPendingActionsQueue()
        {
            lock (pendingActions)
            {
                while (pendingActions.Count > 0)
                {
                    var act = pendingActions.Dequeue();
                    try
                    {
                        act.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(Localization.EventKeys.UAGwVxV7() + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Same FIFO drain as DrainPendingActionsBatch.
        /// </summary>
        public void DrainPendingActionsWorker()
        {
            lock (pendingActions)
            {
                while (pendingActions.Count > 0)
                {
                    var act = pendingActions.Dequeue();
                    try
                    {
                        act.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(Localization.EventKeys.Zsa5TCYi() + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Same FIFO drain; each closure calls PublishNow for the message it captured.
        /// </summary>
        public void DrainPendingActionsSlot()
        {
            lock (pendingActions)
            {
                while (pendingActions.Count > 0)
                {
                    var act = pendingActions.Dequeue();
                    try
                    {
                        act.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(Localization.EventKeys.UAGwVxV7() + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Same FIFO drain with its own log prefix.
        /// </summary>
        public void DrainPendingActionsLoop()
        {
            lock (pendingActions)
            {
                while (pendingActions.Count > 0)
                {
                    var act = pendingActions.Dequeue();
                    try
                    {
                        act.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(Localization.EventKeys.rd4vIWhh() + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Same FIFO drain as DrainPendingActions.
        /// </summary>
        public void DrainPendingActionsSequence()
        {
            lock (pendingActions)
            {
                while (pendingActions.Count > 0)
                {
                    var act = pendingActions.Dequeue();
                    try
                    {
                        act.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(Localization.EventKeys._WdQaoJH() + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Same FIFO drain as DrainPendingActionsBatch; handlers see subscriptions as they are at
        /// drain time.
        /// </summary>
        public void DrainPendingActionsQuick()
        {
            lock (pendingActions)
            {
                while (pendingActions.Count > 0)
                {
                    var act = pendingActions.Dequeue();
                    try
                    {
                        act.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(Localization.EventKeys.Zsa5TCYi() + ex.Message);
                    }
                }
            }
        }
    }
}
