/*
 * Lazily creates one GameObject carrying this component, whose Update calls the MessageBus
 * pending-action loop once per frame. OnDestroy clears the static instance only when it points at
 * this component, so a later EnsureInstance call builds a fresh helper.
 */
using UnityEngine;

namespace Telemetry
{
    public class EventSystemHelper : MonoBehaviour
    {
        private static EventSystemHelper instance;

        private void Update()
        {
            MessageBus.Instance.DrainPendingActionsLoop();
        }

        /// <summary>
        /// 释放事件监听的资源
        /// </summary>
        private void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        /// <summary>
        /// 初始化helper
        /// </summary>
        public static void EnsureInstance()
        {
            if (instance != null)
            {
                return;
            }
            GameObject eventHelperGO = new GameObject(Localization.EventKeys.HelperObjectName());
            instance = eventHelperGO.AddComponent<EventSystemHelper>();
            // Keeps the helper, and with it the per-frame pump, alive across scene loads.
            DontDestroyOnLoad(eventHelperGO);
        }

        public static void EnsureCreated() => EnsureInstance();
    }
}
