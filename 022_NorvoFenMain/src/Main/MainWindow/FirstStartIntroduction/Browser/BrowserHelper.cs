/*
 * Creates the WebView2-based browser control for the introduction form and wires up its lifetime
 * events. CreateAndBind docks the control into the parent and waits for core initialization to
 * succeed. It then marks the control initialized, reopens the developer tools if they were visible
 * when the form last closed, and hooks process-failure and context-menu handling. The form's
 * Closing event saves that visibility back under the same key. BindDevToolsF12 adds keyboard
 * shortcuts that open the developer tools for whatever browser exists at binding time.
 */
namespace NorvoFen.Main.Main.MainWindow.FirstStartIntroduction.Browser
{
    using Microsoft.Web.WebView2.Core;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using NorvoFen.Main.WebAccess;
    using NorvoFen.Main.Html.CefSharp;
    using Zeta.VoyagerLibrary.Core.Common;
    using Zeta.VoyagerLibrary.Core.Logging;
    using Zeta.VoyagerLibrary.Core.Tools.Storage;
    using Zeta.VoyagerLibrary.Core.WinForms.Common;

    internal static class BrowserHelper
    {
        /// <summary>
        /// Suffix of the persistence key devTools.visible.FirstStartIntroductionFormSelect, used
        /// both when restoring and when saving developer-tools visibility.
        /// </summary>
        public const string DevToolsKey = "FirstStartIntroductionFormSelect";

        /// <summary>
        /// Method <see cref="CreateAndBind"/>.
        /// </summary>
        /// <param name="control">Control.</param>
        /// <param name="form">Form.</param>
        /// <param name="parent">Parent.</param>
        /// <param name="useCustomMenu">Use custom context menu?</param>
        /// <param name="entryUrl">Entry url.</param>
        /// <returns>Result.</returns>
        public static BrowserInstanceInformation CreateAndBind(
          FirstStartIntroductionForm control,
          Form form,
          Control parent,
          bool useCustomMenu,
          string? entryUrl)
        {
            // A null entryUrl leaves Source unset; any other value must parse as an absolute URI,
            // or the Uri constructor throws.
            BrowserInstanceInformation result = new BrowserInstanceInformation()
            {
                Browser = new NorvoFenCefSharpWebBrowserControl()
                {
                    Source = entryUrl == null ? null : new Uri(entryUrl),
                    Dock = DockStyle.Fill,
                },
            };

            parent.Controls.Add(result.Browser);

            // Everything that needs CoreWebView2 is attached inside this handler, because that
            // object is available only after initialization succeeds. If initialization fails,
            // nothing is marked or hooked.
            result.Browser.CoreWebView2InitializationCompleted += (object? _, CoreWebView2InitializationCompletedEventArgs a) =>
            {
                if (a.IsSuccess)
                {
                    result.IsBrowserInitialized = true;

                    if (ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue($"devTools.visible.{DevToolsKey}")))
                    {
                        FormHelper.InvokeOnUiThread(control, InvokeMode.BlockingInvoke, () =>
                        {
                            // The browser is looked up through the form's BrowserInfo when the
                            // callback runs; if it is null at that moment, the developer tools are
                            // not reopened.
                            var b = control.BrowserInfo?.Browser;
                            if (b is null)
                            {
                                return;
                            }

                            DevToolsUIController.ShowDeveloperTools(b);
                        });
                    }

                    result.Browser.CoreWebView2.ProcessFailed += WebView2Helper.OnWebView2ProcessFailed;

                    result.Browser.CoreWebView2.ContextMenuRequested += (object sender, CoreWebView2ContextMenuRequestedEventArgs args) =>
                    {
                        // A new handler is built for every request, with parent as the owner of
                        // any dialog it shows.
                        var ha = new BrowserContextMenuHandler(parent, useCustomMenu);
                        ha.OnBeforeContextMenu(((CoreWebView2)sender)!, args);
                    };
                }
            };

            form.Closing += (object? a, CancelEventArgs b) =>
            {
                // Visibility is read at closing time and saved every time the form closes, so the
                // next CreateAndBind restores the last state.
                var d = DevToolsUIController.IsDeveloperToolsVisible(result.Browser);
                PersistanceHelper.SaveValue($"devTools.visible.{DevToolsKey}", d);
            };

            return result;
        }

        /// <summary>
        /// Bind <see cref="Keys.F12"/> to open dev-tools.
        /// </summary>
        /// <param name="control">Control.</param>
        /// <param name="form">Form.</param>
        public static void BindDevToolsF12(FirstStartIntroductionForm control, Form form)
        {
            // The browser reference is taken once, here. If BrowserInfo is null at this point, the
            // shortcuts do nothing for the life of the form.
            BindDevToolsF12(control.BrowserInfo?.Browser, form);
        }

        private static void BindDevToolsF12(NorvoFenCefSharpWebBrowserControl? control, Form form)
        {
            // KeyPreview lets the form see key events before the focused child control does.
            form.KeyPreview = true;

            form.PreviewKeyDown += (object? _, PreviewKeyDownEventArgs e) =>
            {
                if (e.KeyCode == Keys.F12)
                {
                    control?.ShowDeveloperTools();
                }
            };

            form.KeyPress += (object? _, KeyPressEventArgs e) =>
            {
                // Besides F12, typing the '{' character also opens the developer tools.
                if (e.KeyChar == '{')
                {
                    control?.ShowDeveloperTools();
                }
            };

            form.KeyDown += (object? _, KeyEventArgs e) =>
            {
                if (e.KeyCode == Keys.F12)
                {
                    control?.ShowDeveloperTools();
                }
            };
        }
    }
}
