/*
 * Creates the WebView2 browser control for a notification form and wires it up. CreateAndBind
 * docks the control into the given parent. Once the WebView2 core initializes successfully, it
 * marks the instance initialized, reopens developer tools if they were visible last time, attaches
 * the process-failure handler and installs the context-menu handler. Developer tools visibility is
 * saved when the form closes and read back on the next successful initialization, under one shared
 * storage key. BindDevToolsF12 separately hooks keyboard shortcuts that open developer tools.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Html.WebView2;
using NorvoFen.Main.WebAccess;

namespace NorvoFen.Main.WebNotifications.Browser;

internal static class BrowserHelper
{
    #region Public Fields

    /// <summary>
    /// Forms the persisted key "devTools.visible.WebNotificationWebBrowserFormSelect", shared by
    /// every notification form.
    /// </summary>
    public const string DevToolsKey = "WebNotificationWebBrowserFormSelect";

    #endregion Public Fields

    #region Public Methods

    public static BrowserInstanceInformation CreateAndBind(WebNotificationWebBrowserForm control, Form form,
        Control parent, bool useCustomMenu, string entryUrl)
    {
        var result = new BrowserInstanceInformation
        {
            Browser = new NorvoFenWebView2WebBrowserControl
            {
                Source = entryUrl is null ? null : new Uri(entryUrl), Dock = DockStyle.Fill
            }
        };

        parent.Controls.Add(result.Browser);


        // All CoreWebView2 wiring waits for this event because CoreWebView2 does not exist before
        // initialization succeeds. On failure nothing is attached and IsBrowserInitialized stays
        // false.
        result.Browser.CoreWebView2InitializationCompleted += delegate(object _, CoreWebView2InitializationCompletedEventArgs a)
        {
            if (a.IsSuccess)
            {
                result.IsBrowserInitialized = true;

                // Show dev tools if wished
                if (PersistanceHelper.RestoreValue($"devTools.visible.{DevToolsKey}").ToBoolean())
                {
                    FormHelper.InvokeOnUiThread(control, InvokeMode.NonBlocking,
                        () =>
                        {
                            // The browser is looked up through the form when the queued action
                            // runs, and the step is skipped if the form has no BrowserInfo yet.
                            var info = control.BrowserInfo;
                            if (info is null)
                            {
                                return;
                            }
                            DevToolsUIController.ShowDeveloperTools(info.Browser);
                        });
                }

                // Register WebView2 process failure handler
                result.Browser.CoreWebView2.ProcessFailed += WebView2Helper.OnWebView2ProcessFailed;

                // Handle context menu
                result.Browser.CoreWebView2.ContextMenuRequested += delegate(object? sender,
                        CoreWebView2ContextMenuRequestedEventArgs args)
                    {
                        // A new handler is built for every request, using parent as the owner for
                        // dialogs and UI-thread calls.
                        new BrowserContextMenuHandler(parent, useCustomMenu).OnBeforeContextMenu((CoreWebView2)sender, args);
                    };
            }
        };

        // Visibility is saved on every close, so the next form using this key restores the same
        // state.
        form.Closing += delegate(object? _, CancelEventArgs a)
        {
            // Save dev tools state
            var visible = DevToolsUIController.IsDeveloperToolsVisible(result.Browser);
            PersistanceHelper.SaveValue($"devTools.visible.{DevToolsKey}", visible);
        };

        return result;
    }

    public static void BindDevToolsF12(WebNotificationWebBrowserForm control, Form form)
    {
        // The browser is captured at this call, so the call must come after BrowserInfo is set. If
        // BrowserInfo is still null, the shortcuts never do anything.
        BindDevToolsF12(control.BrowserInfo?.Browser, form);
    }

    private static void BindDevToolsF12(NorvoFenWebView2WebBrowserControl control, Form form)
    {
        // KeyPreview lets the form receive keys before its focused child control. Three handlers
        // then open developer tools: F12 through PreviewKeyDown and KeyDown, and the '{' character
        // through KeyPress.
        form.KeyPreview = true;
        form.PreviewKeyDown += (_, e) =>
                               {
                                   if (e.KeyCode == Keys.F12)
                                   {
                                       if (control != null)
                                       {
                                           DevToolsUIController.ShowDeveloperTools(control);
                                       }
                                   }
                               };
        form.KeyPress += (_, e) =>
                         {
                             if (e.KeyChar == '{')
                             {
                                 if (control != null)
                                 {
                                     DevToolsUIController.ShowDeveloperTools(control);
                                 }
                             }
                         };
        form.KeyDown += (_, e) =>
                        {
                            if (e.KeyCode == Keys.F12)
                            {
                                if (control != null)
                                {
                                    DevToolsUIController.ShowDeveloperTools(control);
                                }
                            }
                        };
    }
    #endregion Public Methods
}
