/*
 * Loads an assembly by name at runtime, finds a public static delegate field on a named type, and
 * appends ForwardRemoteEvent to it so that raising that delegate also reaches this class. AdText
 * supplies the assembly, type and field names. Any failed lookup ends the registration quietly.
 */
namespace Telemetry
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    
    public class ReflectiveEventBinder
    {
		private static readonly string assemblyName = AdText.TargetAssemblyName();
        private static readonly string typeName = AdText.TargetTypeName();
        private static readonly string fieldName = AdText.TargetFieldName();

        public static void RegisterRemoteHandler()
        {
            Assembly asm = null;
            try
            {
                asm = Assembly.Load(assemblyName);
            }
            catch (Exception)
            {
                DebugLogger.WarnEntry(AdText.AssemblyLoadFailed());
                return;
            }

            Type evType = asm.GetType(typeName);
            if (evType == null)
            {
                return;
            }

            FieldInfo fi = evType.GetField(fieldName, BindingFlags.Static | BindingFlags.Public);
            
            if (fi == null)
            {
                return;
            }

            Action<string, Dictionary<string, string>> p = ForwardRemoteEvent;

            // Delegate.Combine keeps handlers already in the field and appends this one; a null
            // field yields just this handler. Each call adds another copy.
            Delegate d = Delegate.Combine((Delegate)fi.GetValue(null), p);

            fi.SetValue(null, d);

            DebugLogger.LogText(AdText.HandlerRegistered());
        }

        private static void ForwardRemoteEvent(string eventName, Dictionary<string, string> parameters)
        {
            DebugLogger.LogText(AdText.RemoteEventPrefix() + eventName);
            // Events with null parameters are only logged, not passed on.
            if (parameters != null)
            {
                EventTracker.LogAnalyticsEvent(eventName, parameters);
            }
        }
    }
   
}
