/*
 * Sends analytics events and waits for analytics startup. SessionCallbacks turns an integer into a
 * formatted event name with one fixed metadata entry and passes both to
 * AnalyticsBridge.SendEvent2. StartupRoutine is a hand-written coroutine state machine. It polls
 * the static AnalyticsBridge.isStarted once per frame for up to 60 seconds. If startup has still
 * not happened by then, it logs a message and calls AnalyticsBridge.sl() and adapter.ehdr2t5x().
 */
using OPS.Obfuscator.Attribute;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

namespace AdSdk;

public partial class AnalyticsBridge
{
    private sealed partial class SessionCallbacks
    {
        /// <summary>
        /// Each call builds a new one-entry metadata dictionary and puts value into the format
        /// string's placeholder, so value 3 yields an event name with "3" in it.
        /// </summary>
        internal void ReportSpecific(int value)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            Dictionary<string, string> metadata = dictionary;
            AnalyticsBridge.SendEvent2(string.Format(LocalizedStrings.Messages.RPcBWNsT(), value), metadata);
        }

        /// <summary>
        /// The body matches ReportSpecific line for line, so the same value produces the same
        /// event.
        /// </summary>
        internal void ReportAlternate(int value)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            Dictionary<string, string> metadata = dictionary;
            AnalyticsBridge.SendEvent2(string.Format(LocalizedStrings.Messages.RPcBWNsT(), value), metadata);
        }

        /// <summary>
        /// The body also matches ReportSpecific, so this method adds no behaviour of its own.
        /// </summary>
        internal void ReportFallback(int value)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            Dictionary<string, string> metadata = dictionary;
            AnalyticsBridge.SendEvent2(string.Format(LocalizedStrings.Messages.RPcBWNsT(), value), metadata);
        }

        /// <summary>
        /// The methods read no instance state, so this single shared object can serve every caller.
        /// </summary>
        public static readonly SessionCallbacks Instance = new SessionCallbacks();
    }

    [NotObfuscatedCause("Namespace: Is a nested class and has no namespace.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCause("Namespace: Is a nested class and has no namespace.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    private sealed class StartupRoutine : IEnumerator<object?>, IEnumerator, IDisposable
    {
        /// <summary>
        /// 0 means not yet run and 1 means suspended for a frame. -1 means running or finished, and
        /// any value other than 0 or 1 makes MoveNext return false.
        /// </summary>
        private int state;

        private object? current;

        /// <summary>
        /// Seconds of frame time summed while waiting, compared against timeout.
        /// </summary>
        private float elapsed;

        private float timeout;

        [DebuggerHidden]
        void IDisposable.Dispose()
        {
        }

        [DebuggerHidden]
        public StartupRoutine(int initialState)
        {
            state = initialState;
        }

        [NotObfuscatedCause("Because of compatibility component: .Net Framework - Compatibility : Is Special.")]
        [NotObfuscatedCause("Because of compatibility component: .Net Framework - Compatibility : Is Special.")]
        bool IEnumerator.MoveNext()
        {
            switch (state)
            {
                case 0:
                    // Setting -1 first makes a call after the routine finishes fall to the default
                    // branch and return false.
                    state = -1;
                    elapsed = 0f;
                    timeout = 60f;
                    break;
                case 1:
                    state = -1;
                    break;
                default:
                    return false;
            }

            // Each pass adds one Time.deltaTime and yields null to resume next frame; at 60 fps
            // the limit comes after about 3600 frames.
            if (!AnalyticsBridge.isStarted && elapsed < timeout)
            {
                elapsed += Time.deltaTime;
                current = null;
                state = 1;
                return true;
            }

            // This line is reached after startup or after the timeout, and only the timeout case
            // runs the fallback calls.
            if (!AnalyticsBridge.isStarted)
            {
                AdLogger.cfq(LocalizedStrings.Messages.OTALBJZz());
                AnalyticsBridge.sl();
                AnalyticsBridge.adapter.ehdr2t5x();
            }

            return false;
        }

        [DebuggerHidden]
        void IEnumerator.Reset()
        {
            // To wait again, create a new StartupRoutine instead.
            throw new NotSupportedException();
        }

        [DebuggerHidden]
        object? IEnumerator<object?>.Current
        {
            get
            {
                return current;
            }
        }

        [DebuggerHidden]
        object? IEnumerator.Current
        {
            get
            {
                return current;
            }
        }
    }
}
