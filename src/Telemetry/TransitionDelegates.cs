namespace Telemetry
{
    /// <summary>How Transition.Initialize (and its twins) starts a transfer: afresh or resumed.</summary>
    public enum LoadMode
    {
        Start,
        Resume,
    }

    public delegate void Target();

    public delegate void Callback();

    public delegate void ProgressChanged(float progress);

    public delegate void CompletionHandler(string message);

    public delegate void Options(bool success, string text, long responseCode);
}
