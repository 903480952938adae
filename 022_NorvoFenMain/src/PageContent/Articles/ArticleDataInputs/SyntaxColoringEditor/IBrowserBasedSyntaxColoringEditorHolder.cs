/*
 * Implemented by holders of a browser-based syntax coloring editor so they are told when that
 * editor's browser has loaded its DOM content.
 */
using NorvoFen.Main.Html.CefSharp;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.SyntaxColoringEditor;

internal interface IBrowserBasedSyntaxColoringEditorHolder
{
    void NotifyDOMContentLoaded(BrowserBasedSyntaxColoringEditor editorHolder, NorvoFenCefSharpWebBrowserControl browser);
}
