namespace AdSdk
{
    /// <summary>
    /// The prefix of the analytics log lines (Tag and cXEvfFH_ are the same text).
    /// </summary>
    public static class LogPrefix
    {
        public static readonly string Tag = LocalizedStrings.Messages.LogPrefix();
        public static readonly string cXEvfFH_ = Tag;
    }
}
