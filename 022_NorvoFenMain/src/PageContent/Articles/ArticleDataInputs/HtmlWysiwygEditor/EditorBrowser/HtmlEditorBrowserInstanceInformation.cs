/*
 * Holds an editor's WebView2 and a flag showing whether its core initialized; the editor and the
 * helper both set that flag.
 */
using NorvoFen.Main.Html.WebView2;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor.EditorBrowser;

internal sealed class HtmlEditorBrowserInstanceInformation
{
    public NorvoFenWebView2WebBrowserControl Browser { get; set; }
    public bool IsBrowserInitialized { get; set; }
}
