using NorvoFen.Main.Html.CefSharp;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp
{
	/// <summary>
	/// The browser of the main window's preview: the program's WebView2 control, which hands its
	/// UI updates to the form that holds it and raises NeedUpdateUI.
	/// </summary>
	public class CefPreviewWebBrowserControl : NorvoFenCefSharpWebBrowserControl
	{
	}
}
