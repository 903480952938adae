/*
 * Null-tolerant reader for the skip flag: a null options object counts as not skipping Chromium
 * controls.
 */
namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange
{
    public static class AdditionalExchangeOptionsExtensions
    {
        public static bool WantSkipChromiumControls(this AdditionalExchangeOptions o)
        {
            return o != null && o.SkipChromiumControls;
        }
    }
}
