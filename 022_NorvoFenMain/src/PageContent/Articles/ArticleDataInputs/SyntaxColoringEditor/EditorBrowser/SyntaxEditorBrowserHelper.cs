/*
 * Builds the WebView2 browser for a syntax editor and wires it to that editor. CreateAndBind adds
 * a browser that navigates to the preview web server's source-editing page, themed with the
 * current skin. On successful initialization it restores the dev tools state, hooks process
 * failures and context menus, and registers the host object through which the page script calls
 * back into the editor. The form's Closing event stores whether the dev tools were open, under a
 * key built from DevToolsKey, so the next session can reopen them. BindDevToolsF12 lets F12 on the
 * form open the dev tools.
 */
using System;
using ComponentModel = System.ComponentModel;
using Windows = System.Windows;
using WindowsForms = System.Windows.Forms;
using Drawing = System.Drawing;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Html.WebView2;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.SyntaxColoringEditor.EditorBrowserScriptCommunication;
using NorvoFen.Main.WebAccess;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.RuntimeBase.Sys;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.SyntaxColoringEditor.EditorBrowser
{
    internal static class SyntaxEditorBrowserHelper
    {
		/// <summary>
		/// Suffix of the persisted setting devTools.visible.SyntaxEditorSelect, read on browser
		/// initialization and written on form close.
		/// </summary>
		public const string DevToolsKey = "SyntaxEditorSelect";

        public static SyntaxEditorBrowserInstanceInformation CreateAndBind(
            BrowserBasedSyntaxColoringEditor control
            , WindowsForms.Form form
            , WindowsForms.Control parent
            , bool useCustomMenu
        )
        {
            var result = new SyntaxEditorBrowserInstanceInformation
            {
                Browser = new NorvoFenWebView2WebBrowserControl
                {
                    Source = new Uri(getEntryUrl()),
                    Dock = WindowsForms.DockStyle.Fill,
                }
            };

            parent.Controls.Add(result.Browser);
            // CoreWebView2 is used only inside this handler, after initialization has succeeded.
            result.Browser.CoreWebView2InitializationCompleted += (_, a) =>
            {
                if (a.IsSuccess)
                {
                    // Damit wird sichergestellt, dass man beim Browser-Control korrekt weiß, ob es bereits
                    // initialisiert ist. Die betreffende Eigenschaft am Browser-Control selbst hat sich
                    // als nicht verlässlich herausgestellt.
                    result.IsBrowserInitialized = true;

                    // Show dev tools if they were open in previous session
                    bool showDevTools = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(
		                "devTools.visible." + DevToolsKey));
                    if (showDevTools)
                    {
                        // control.BrowserInfo is assigned only when CreateAndBind returns, so the
                        // dev tools are opened through the UI thread and skipped if it is still
                        // null.
                        control.InvokeOnUiThread(() =>
                        {
                            var info = control.BrowserInfo;
                            if (info == null)
                            {
                                return;
                            }

                            DevToolsUIController.ShowDeveloperTools(((WebView2)(info.Browser)));
                        });
                    }

                    result.Browser.CoreWebView2.ProcessFailed += WebView2Helper.OnWebView2ProcessFailed;

                    // Enable Custom Context Menu
                    // See https://learn.microsoft.com/de-de/microsoft-edge/webview2/how-to/context-menus
                    result.Browser.CoreWebView2.ContextMenuRequested += (sender, args) =>
                    {
                        // A new handler is made for every request; parent owns the URL dialog and
                        // useCustomMenu decides whether the default menu is replaced.
                        var handler = new SyntaxEditorBrowserContextMenuHandler(parent, useCustomMenu);
                        handler.OnBeforeContextMenu((CoreWebView2)sender!, args);
                    };

                    // Bound to the same editor, so script callbacks reach its HandleTextChanged
                    // and HandleInitialized.
                    var syncObj = new SyntaxEditorGetSetScriptCommunicator(control);

                    JavaScriptToCSharpCallerAsyncBoundObjectRegistration.Register(browser: result.Browser, communicator: syncObj);
                }
            };

            // Without a form, the dev tools state is not saved.
            if (form != null)
            {
	            form.Closing += (_, _) =>
	            {
		            // Save the parameter for whether developer tools are open or not
		            bool showDevTools = DevToolsUIController.IsDeveloperToolsVisible(result.Browser);
		            PersistanceHelper.SaveValue("devTools.visible." + DevToolsKey, showDevTools);
	            };
            }

            return result;
        }

        private static string getEntryUrl()
        {
            // The result is the base URL plus source-editing/index.html with theme=<short skin
            // name> as a query parameter; a null combine result becomes an empty string before the
            // parameter is set.
            var baseUrl = MainHost.Instance.PreviewWebServer.CoreBaseFullAbsoluteUrl;
            var url = ZspPathHelper.CombineVirtual(baseUrl, "source-editing/index.html") ?? string.Empty;
            return new QueryString(url)
                .SetParameter(
                    "theme",
                    ProducerSkinManager.Instance.CurrentSkin.InternalNameShort
                )
                .AllUrl;
        }

        /// <summary>
        /// KeyPreview lets the form see keys aimed at child controls, so F12 is caught through
        /// PreviewKeyDown or KeyDown and opens the dev tools for this editor's browser. Nothing is
        /// bound when form is null.
        /// </summary>
        public static void BindDevToolsF12(BrowserBasedSyntaxColoringEditor control, WindowsForms.Form form)
        {
            if (form != null)
            {
                form.KeyPreview = true;
                ((WindowsForms.Control)form).PreviewKeyDown += (_, e) =>
                {
                    if (e.KeyCode == WindowsForms.Keys.F12)
                    {
                        var info = control.BrowserInfo;
                        if (info == null)
                        {
                            return;
                        }

                        DevToolsUIController.ShowDeveloperTools(((WebView2)(info.Browser)));
                    }
                };

                ((WindowsForms.Control)form).KeyPress += (_, e) =>
                {
                    if (e.KeyChar == '{')
                    {
                        var info = control.BrowserInfo;
                        if (info == null)
                        {
                            return;
                        }

                        DevToolsUIController.ShowDeveloperTools(((WebView2)(info.Browser)));
                    }
                };

                ((WindowsForms.Control)form).KeyDown += (_, e) =>
                {
                    if (e.KeyCode == WindowsForms.Keys.F12)
                    {
                        var info = control.BrowserInfo;
                        if (info == null)
                        {
                            return;
                        }

                        DevToolsUIController.ShowDeveloperTools(((WebView2)(info.Browser)));
                    }
                };
            }
        }
    }
}
