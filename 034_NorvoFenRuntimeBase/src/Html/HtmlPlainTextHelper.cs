using System.Net;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.RuntimeBase.Html
{
    public static class HtmlPlainTextHelper
    {
        /// <summary>
        /// The text an HTML fragment shows; null stays null.
        /// </summary>
        public static string HtmlToPlainText(string html)
        {
            return html == null ? null : ProducerStringHelper.StripHtmlTagsIntelliNew(html);
        }

        /// <summary>
        /// Plain text as HTML: special characters encoded, line breaks as &lt;br /&gt;.
        /// </summary>
        public static string PlainTextToHtml(string text)
        {
            return text == null
                ? null
                : WebUtility.HtmlEncode(text).Replace("\r\n", "\n").Replace("\n", @"<br />");
        }
    }
}
