namespace Telemetry
{
    /// <summary>Marks the SDK's ad units (the twin of AdSdk.IClientBase).</summary>
    public interface IRewardedAdHandler
    {
    }
}
