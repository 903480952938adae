/*
 * Extension methods on a WebView2 control that report whether its developer tools are open and
 * open them on the UI thread of the form MainHost returns.
 */
using Microsoft.Web.WebView2.WinForms;
using NorvoFen.Main.AppHost;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.Html.CefSharp
{
	internal static class DevToolsUIController
	{
		public static bool IsDeveloperToolsVisible(this Microsoft.Web.WebView2.WinForms.WebView2 browser)
		{
			return NorvoFen.Main.WebAccess.WebView2Helper.AreDevToolsOpen(browser);
		}

		public static void ShowDeveloperTools(this Microsoft.Web.WebView2.WinForms.WebView2 browser)
		{
			MainHost.GetIntelligentActiveForm().InvokeOnUiThread(() =>
			{
				// The null-conditional calls make this do nothing when there is no browser or its
				// CoreWebView2 is not yet initialized.
				browser?.CoreWebView2?.OpenDevToolsWindow();
			});
		}
	}
}
