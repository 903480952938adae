using Microsoft.Web.WebView2.WinForms;

namespace NorvoFen.Main.Assets.Images.GenericSelection.FromUnsplash.SelectBrowserScriptCommunication;

/// <summary>
///     Small wrapper around <c>AddHostObjectToScript</c> with the
///     <c>norvoFenCallerAsync</c> identifier.
/// </summary>
internal static class JavaScriptToCSharpCallerAsyncBoundObjectRegistration
{
	public static void Register(WebView2 browser, UnsplashGetSetScriptCommunicator communicator)
	{
		// Scripts reach this object under the name "norvoFenCallerAsync". Renaming it breaks the
		// page's calls.
		browser.CoreWebView2.AddHostObjectToScript("norvoFenCallerAsync", new JavaScriptToCSharpCallerAsyncBoundObject(communicator));
	}
}
