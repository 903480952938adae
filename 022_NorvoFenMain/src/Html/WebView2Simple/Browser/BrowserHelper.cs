#nullable enable
using System;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Html.WebView2;
using NorvoFen.Main.WebAccess;

namespace NorvoFen.Main.Html.WebView2Simple.Browser;

/// <summary>
/// Creates the WebView2 control of a <see cref="SimpleWebView2Browser"/>, adds it to its parent and
/// wires the developer tools (F12, remembered across sessions), the process-failure handling and
/// the context menu.
/// </summary>
internal static class BrowserHelper
{
    /// <summary>
    /// Shared key, so every instance reads and writes the same remembered developer tools state.
    /// </summary>
    public const string DevToolsKey = "SimpleWebView2BrowserSelect";

    public static BrowserInstanceInformation CreateAndBind(
        SimpleWebView2Browser control,
        Form? form,
        Control? parent,
        bool useCustomMenu,
        string? entryUrl)
    {
        var browser = new NorvoFenWebView2WebBrowserControl
        {
            Source = new Uri(string.IsNullOrEmpty(entryUrl) ? "about:blank" : entryUrl),
            Dock = DockStyle.Fill
        };
        var result = new BrowserInstanceInformation { Browser = browser };

        parent?.Controls.Add(browser);

        browser.CoreWebView2InitializationCompleted += (_, a) =>
        {
            if (!a.IsSuccess) return;

            result.IsBrowserInitialized = true;

            if (ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue($"devTools.visible.{DevToolsKey}")))
            {
                // Shown with a delay: shown at once, the browser composes its page wrongly.
                FormHelper.InvokeOnUiThread(control, InvokeMode.BeginInvoke, new Action(() => browser.ShowDeveloperTools()));
            }

            // CoreWebView2 exists only after successful initialization.
            browser.CoreWebView2.ProcessFailed += WebView2Helper.OnWebView2ProcessFailed;
            browser.CoreWebView2.ContextMenuRequested += (sender, args) =>
                new BrowserContextMenuHandler(parent!, useCustomMenu).OnBeforeContextMenu((CoreWebView2)sender!, args);
        };

        if (form != null)
        {
            form.Closing += (_, _) =>
                PersistanceHelper.SaveValue($"devTools.visible.{DevToolsKey}", browser.IsDeveloperToolsVisible());
        }

        return result;
    }

    /// <summary>
    /// F12 (and the '{' character) in the form opens the developer tools of the control's browser.
    /// </summary>
    public static void BindDevToolsF12(SimpleWebView2Browser control, Form form)
    {
        form.KeyPreview = true;
        form.KeyDown += (_, e) =>
        {
            if (e.KeyCode == Keys.F12) control.BrowserInfo?.Browser?.ShowDeveloperTools();
        };
        form.KeyPress += (_, e) =>
        {
            if (e.KeyChar == '{') control.BrowserInfo?.Browser?.ShowDeveloperTools();
        };
    }
}
