using System;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Assets.Images.GenericSelection.FromUnsplash.SelectBrowserScriptCommunication;
using NorvoFen.Main.Html.WebView2;
using NorvoFen.Main.WebAccess;

namespace NorvoFen.Main.Assets.Images.GenericSelection.FromUnsplash.SelectBrowser;

/// <summary>
///     Creates and wires up the WebView2 browser control used to host the Unsplash
///     picker page: construct the control, add it to a parent control, subscribe to
///     <see cref="NorvoFenWebView2WebBrowserControl.CoreWebView2InitializationCompleted" />,
///     wire the shared error and context-menu handlers, and register the JS↔C#
///     interop object.
/// </summary>
internal static class UnsplashBrowserHelper
{
	public const string DevToolsKey = "UnsplashSelect";

	/// <summary>
	/// The caller must place the control in the visual tree so its handle exists and WebView2
	/// initialization can start; initialization is asynchronous and completes later.
	/// </summary>
	public static UnsplashBrowserInstanceInformation CreateAndBind(ImageSelectionFromUnsplashControl control, GenericImageSelectionForm form, Control parent)
	{
		UnsplashBrowserInstanceInformation unsplashBrowserInstanceInformation = new() { Browser = new NorvoFenWebView2WebBrowserControl { Source = new Uri(UnsplashImageSelectHelper.UnsplashSelectUrl), Dock = DockStyle.Fill } };
		parent.Controls.Add(unsplashBrowserInstanceInformation.Browser);

		unsplashBrowserInstanceInformation.Browser.CoreWebView2InitializationCompleted += (_, a) =>
		{
			// On failed initialization nothing is wired: no bridge, no handlers, and
			// IsBrowserInitialized stays false.
			if (!a.IsSuccess)
			{
				return;
			}

			unsplashBrowserInstanceInformation.IsBrowserInitialized = true;

			// dev-tools visibility restore
			bool showDevTools = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue($"devTools.visible.{DevToolsKey}"));
			// This is restored only after a successful initialization, because the dev tools need
			// a live CoreWebView2.
			if (showDevTools)
			{
				// The call is posted asynchronously so it does not run inside the initialization
				// event. It goes through control.BrowserInfo rather than the local instance, so it
				// needs the owner's BrowserInfo to be assigned by then.
				FormHelper.InvokeOnUiThread(control, InvokeMode.AsyncInSendContext, () => DevToolsUIController.ShowDeveloperTools(control.BrowserInfo.Browser));
			}

			unsplashBrowserInstanceInformation.Browser.CoreWebView2.ProcessFailed += WebView2Helper.OnWebView2ProcessFailed;
			// Each context menu request gets a new handler bound to the parent control.
			unsplashBrowserInstanceInformation.Browser.CoreWebView2.ContextMenuRequested += (sender, args) => new UnsplashBrowserContextMenuHandler(parent, true).OnBeforeContextMenu((CoreWebView2)sender, args);

			// Build and register the JS<->C# bridge.
			UnsplashGetSetScriptCommunicator communicator = new(control);
			// The bridge is registered only after CoreWebView2 exists, because
			// AddHostObjectToScript needs it.
			JavaScriptToCSharpCallerAsyncBoundObjectRegistration.Register(unsplashBrowserInstanceInformation.Browser, communicator);
		};

		// The visibility state is saved on every close, even if initialization failed, so the next
		// CreateAndBind can restore it under the same key.
		form.Closing += (_, _) =>
		{
			bool isDevToolsVisible = DevToolsUIController.IsDeveloperToolsVisible(unsplashBrowserInstanceInformation.Browser);
			PersistanceHelper.SaveValue($"devTools.visible.{DevToolsKey}", isDevToolsVisible);
		};

		return unsplashBrowserInstanceInformation;
	}

	/// <summary>
	///     Bind F12 (KeyDown/KeyPress/PreviewKeyDown) on the form to open the
	///     WebView2 dev tools.
	/// </summary>
	public static void BindDevToolsF12(ImageSelectionFromUnsplashControl control, GenericImageSelectionForm form)
	{
		// KeyPreview lets the form see keys before focused child controls consume them.
		form.KeyPreview = true;
		form.PreviewKeyDown += (_, e) =>
		{
			if (e.KeyCode == Keys.F12)
			{
				DevToolsUIController.ShowDeveloperTools(control.BrowserInfo.Browser);
			}
		};
		form.KeyPress += (_, e) =>
		{
			if (e.KeyChar == '{')
			{
				DevToolsUIController.ShowDeveloperTools(control.BrowserInfo.Browser);
			}
		};
		form.KeyDown += (_, e) =>
		{
			if (e.KeyCode == Keys.F12)
			{
				DevToolsUIController.ShowDeveloperTools(control.BrowserInfo.Browser);
			}
		};
	}
}
