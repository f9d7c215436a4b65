namespace AdSdk
{
    public class z1_9QIOS
    {
    }
}
