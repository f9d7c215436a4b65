namespace AdSdk
{
    public class SplashAd
    {
    }
}
