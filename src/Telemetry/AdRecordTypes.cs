namespace Telemetry
{
    public static class LY8GSipB
    {
        public class AdRecord
        {
        }
    }

    public class FileManifest
    {
    }
}
