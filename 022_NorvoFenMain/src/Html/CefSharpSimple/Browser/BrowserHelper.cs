/*
 * Creates the WebView2-based browser control for a host control. It wires that control to
 * persisted developer-tools visibility, process-failure handling and the context menu, and binds
 * keys that open the developer tools. CreateAndBind returns its holder right away, but the ready
 * flag and the WebView2 event hooks are set only when initialization later reports success.
 * Visibility is saved under one fixed key when the form closes and is read back on the next
 * successful initialization, so the tools reopen if they were visible last time.
 */
#nullable enable
using System;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Html.CefSharp;
using NorvoFen.Main.WebAccess;
using NorvoFen.Main.Html.CefSharpSimple;

namespace NorvoFen.Main.Html.CefSharpSimple.Browser;

internal static class BrowserHelper
{
    /// <summary>
    /// Suffix of the persistence key, so the full key is "devTools.visible.SimpleCefBrowserSelect".
    /// </summary>
    public const string DevToolsKey = "SimpleCefBrowserSelect";

    public static BrowserInstanceInformation CreateAndBind(
        SimpleCefBrowser control, 
        Form? form, 
        Control? parent, 
        bool useCustomMenu, 
        string? entryUrl)
    {
        // An empty, whitespace-only or null entry URL falls back to "about:blank"; any other value
        // is trimmed and must be an absolute URI or the Uri constructor throws.
        var result = new BrowserInstanceInformation
        {
            Browser = new NorvoFenCefSharpWebBrowserControl
            {
                Source = new Uri(string.IsNullOrWhiteSpace(entryUrl) ? "about:blank" : entryUrl.Trim()),
                Dock = DockStyle.Fill
            }
        };

        // With no parent, the control is created but is not placed in any container.
        parent?.Controls.Add(result.Browser);

        result.Browser.CoreWebView2InitializationCompleted += (b, a) =>
            {
                if (a.IsSuccess)
                {
                    result.IsBrowserInitialized = true;

                    if (ConvertHelper.ToBoolean(
                            Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue(
                                $"devTools.visible.{DevToolsKey}")))
                    {
                        // JETZT mit Zeitverzögerung die Entwicklertools anzeigen;
                        // wenn direkt angezeigt, gibt es komische Composing-Probleme des Browsers
                        FormHelper.InvokeOnUiThread(control, InvokeMode.BeginInvoke, new Action(() =>
                        {
                            // BrowserInfo is read when the posted action runs rather than being
                            // captured, because the caller assigns it only after CreateAndBind
                            // returns; if it is still unset, the tools are not shown.
                            var info = control.BrowserInfo;
                            if (info == null)
                            {
                                return;
                            }

                            DevToolsUIController.ShowDeveloperTools(info.Browser);
                        }));
                    }

                    result.Browser.CoreWebView2.ProcessFailed += WebView2Helper.OnWebView2ProcessFailed;

                    // A new menu handler is built for each request, with the parent as dialog
                    // owner and the custom-menu flag given to CreateAndBind.
                    result.Browser.CoreWebView2.ContextMenuRequested += (sender, args) =>
                    {
                        var h = new BrowserContextMenuHandler(parent, useCustomMenu);
                        h.OnBeforeContextMenu((CoreWebView2)sender, args);
                    };
                }
            };

        // Without a form there is no close event, so the state is not saved.
        if (form != null) form.Closing += (a, b) =>
        {
            var isVisible = DevToolsUIController.IsDeveloperToolsVisible(result.Browser);
            Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.SaveValue($"devTools.visible.{DevToolsKey}", isVisible);
        };

        return result;
    }

    public static void BindDevToolsF12(SimpleCefBrowser control, Form? form)
    {
        // If the control has no BrowserInfo yet, a null browser is passed on as is.
        BindDevToolsF12(control.BrowserInfo?.Browser, form);
    }

    private static void BindDevToolsF12(NorvoFenCefSharpWebBrowserControl control, Form? form)
    {
        if (form == null)
        {
            return;
        }

        // KeyPreview lets the form see keys before the focused child control does.
        form.KeyPreview = true;
        form.PreviewKeyDown += (_, e) =>
        {
            if (e.KeyCode == Keys.F12)
            {
                DevToolsUIController.ShowDeveloperTools(control);
            }
        };
        // Besides F12, typing the '{' character also opens the developer tools.
        form.KeyPress += (_, e) =>
        {
            if (e.KeyChar == '{')
            {
                DevToolsUIController.ShowDeveloperTools(control);
            }
        };
        form.KeyDown += (_, e) =>
        {
            if (e.KeyCode == Keys.F12)
            {
                DevToolsUIController.ShowDeveloperTools(control);
            }
        };
    }

}
