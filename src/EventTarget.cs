/// <summary>
/// Base of the messages carried by the message bus (Telemetry.MessageBus and AdSdk's
/// EventDispatcher over it); it only marks a type as a bus message.
/// </summary>
public abstract class EventTarget
{
}
