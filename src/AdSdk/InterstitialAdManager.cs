namespace AdSdk
{
    public class InterstitialAdManager
    {
    }
}
