namespace Telemetry
{
    /// <summary>
    /// Snapshot of an ad unit: what it is, what it is worth and whether it is ready (the twin of
    /// AdSdk.TextRecord). Units build it with an object initializer.
    /// </summary>
    public class RecordData
    {
        public RecordData()
        {
        }

        public RecordData(string title)
        {
            Title = title;
        }

        public string Title;
        public string Description;
        public string Label;
        public string Category;
        public string Code;
        public string Note;
        public double Weight;
        public float Price;
        /// <summary>Set by a unit while its ad is loaded and can be shown.</summary>
        public bool IsActive;

        /// <summary>What the units are ranked by: their value.</summary>
        public double Score => Weight;

        public bool XdB_ceqs => IsActive;
    }
}
