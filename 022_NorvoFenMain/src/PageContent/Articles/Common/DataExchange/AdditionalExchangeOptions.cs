namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange
{
    /// <summary>
    /// Additional exchange options.
    /// </summary>
    public sealed class AdditionalExchangeOptions
    {
        /// <summary>
        /// If true, Chromium-based controls will be skipped during exchange.
        /// </summary>
        public bool SkipChromiumControls { get; set; }
    }
}
