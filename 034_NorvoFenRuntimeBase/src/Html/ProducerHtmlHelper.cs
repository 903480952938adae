namespace NorvoFen.RuntimeBase.Html
{
    public static class ProducerHtmlHelper
    {
        /// <summary>
        /// The text an HTML fragment shows (e.g. a name or description that may hold markup).
        /// </summary>
        public static string ConvertHtmlToPlainText(string html)
        {
            return HtmlPlainTextHelper.HtmlToPlainText(html);
        }
    }
}
