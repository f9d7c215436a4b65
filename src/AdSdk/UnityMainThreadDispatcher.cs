using System;
using System.Collections.Generic;
using UnityEngine;

namespace AdSdk
{
    /// <summary>
    /// Runs actions queued from any thread on the main thread, in its next Update. The host object
    /// is created on first use and kept across scenes.
    /// </summary>
    public class UnityMainThreadDispatcher : MonoBehaviour
    {
        private static UnityMainThreadDispatcher instance;
        private readonly Queue<Action> queue = new Queue<Action>();

        public static UnityMainThreadDispatcher Instance
        {
            get
            {
                if (instance == null)
                {
                    var host = new GameObject(nameof(UnityMainThreadDispatcher));
                    DontDestroyOnLoad(host);
                    instance = host.AddComponent<UnityMainThreadDispatcher>();
                }
                return instance;
            }
        }

        public static UnityMainThreadDispatcher dph => Instance;

        public void Enqueue(Action action)
        {
            lock (queue) queue.Enqueue(action);
        }

        public void m1Y89yBG(Action action) => Enqueue(action);

        private void Update()
        {
            while (true)
            {
                Action next;
                lock (queue)
                {
                    if (queue.Count == 0) return;
                    next = queue.Dequeue();
                }
                next?.Invoke();
            }
        }
    }
}
