namespace AdSdk
{
    public class AdSession
    {
    }
}
