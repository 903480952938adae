/*
 * Pairs the editor's browser with a flag set once its initialization succeeds; the editor and the
 * communicator gate their calls on that flag.
 */
using NorvoFen.Main.Html.WebView2;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.SyntaxColoringEditor.EditorBrowser
{
    internal sealed class SyntaxEditorBrowserInstanceInformation
    {
        public NorvoFenWebView2WebBrowserControl Browser { get; set; }

		public bool IsBrowserInitialized { get; set; }
	}
}
