namespace AdSdk
{
    /// <summary>
    /// Attaches the remote event handler; the binder is Telemetry's ReflectiveEventBinder.
    /// </summary>
    public static class EventSubscriber
    {
        public static void AttachStaticHandlerSeventh()
        {
            Telemetry.ReflectiveEventBinder.RegisterRemoteHandler();
        }
    }
}
