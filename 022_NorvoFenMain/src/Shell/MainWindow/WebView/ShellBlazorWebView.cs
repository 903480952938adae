/*
 * Hosts the main shell's Blazor WebView and connects it to the main form. The constructor points
 * WebView2 at the helper-supplied language, runtime folder and user data folder. Connect then
 * builds the script-call dispatcher, hooks the initialization events and starts a 45-second
 * startup watchdog. Navigation and frame events intercept "app:" URIs and can cancel preview page
 * loads while the preview is in design or wireframe mode. Script calls made before the first
 * DOMContentLoaded are queued in _preInitMethodCalls. That event sets _didLoad, stops the watchdog
 * and replays the queue, so _didLoad and _isBrowserInitialized together decide whether scripts run
 * at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.AspNetCore.Components.WebView;
using Microsoft.AspNetCore.Components.WebView.WindowsForms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

using Newtonsoft.Json;

using ZetaAsync;
using ZetaShortPaths;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Html.WebView2;
using NorvoFen.Main.Preview.UI;
using NorvoFen.Main.Preview.UI.InlineEditing;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing;
using NorvoFen.Main.ServerBackend;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.BusinessLogic;
using NorvoFen.Main.Shell.MainWindow.WebView.ShortcutManagement;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.WebAccess;
using NorvoFen.Main.WebNotifications.UI;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Configuration;

using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

using Timer = System.Windows.Forms.Timer;

namespace NorvoFen.Main.Shell.MainWindow.WebView;

public sealed class ShellBlazorWebView : BlazorWebView
{
    /// <summary>
    /// Holds script calls (method name plus arguments) that SafeInvokeScript could not run yet.
    /// checkHandlePreInitSafeInvokeScripts replaces the list rather than clearing it.
    /// </summary>
    private List<Tuple<string, object[]>> _preInitMethodCalls = [];
    /// <summary>
    /// Windows Forms timer, so its Tick runs on the UI thread and can show a message box directly.
    /// </summary>
    private readonly Timer _startupWatchdogTimer = new();

    private MainShellForm _mainForm;
    private WebView2Connector _connector;
    private InternalPreviewGetSetScriptCommunicator _apiCallDispatcher;
    /// <summary>
    /// Counts top-level DOMContentLoaded events; it only numbers the log lines.
    /// </summary>
    private int _domContentLoadedCount;
    private bool _isBrowserInitialized;
    private bool _didLoad;
    /// <summary>
    /// Latches after the first startup problem report, so that report is shown at most once per
    /// instance.
    /// </summary>
    private bool _didReportStartupProblem;
    private bool _isDomReady;
    private bool _needFollowLinksIntoTree = true;

    public MainShellForm MainForm => _mainForm;

    public ShellBlazorWebView()
    {
        // The same language and folders are set here and again in BlazorWebViewInitializing, so
        // both the control's creation properties and the environment Blazor creates use the same
        // values.
        WebView.CreationProperties ??= new CoreWebView2CreationProperties();
        WebView.CreationProperties.Language = WebView2Helper.GetBrowserLanguage();
        WebView.CreationProperties.BrowserExecutableFolder = WebView2Helper.GetRuntimeFolderPath();
        WebView.CreationProperties.UserDataFolder = WebView2Helper.GetUserDataFolderPath();

        BlazorWebViewInitializing += (_, args) =>
        {
            args.EnvironmentOptions ??= new CoreWebView2EnvironmentOptions(null, null, null, false, null);
            // With exclusive access off, the user data folder is not locked to this process.
            args.EnvironmentOptions.ExclusiveUserDataFolderAccess = false;
            args.EnvironmentOptions.Language = WebView2Helper.GetBrowserLanguage();
            args.BrowserExecutableFolder = WebView2Helper.GetRuntimeFolderPath();
            args.UserDataFolder = WebView2Helper.GetUserDataFolderPath();
        };
    }

    /// <summary>
    /// Must run once before the WebView finishes initializing, because every browser event handler
    /// and the startup watchdog are attached here.
    /// </summary>
    public void Connect(MainShellForm mainForm)
    {
        _mainForm = mainForm;

        // The dispatcher is created first because the non-visual Web API callback and the
        // WebView2Connector built on successful init both depend on it.
        _apiCallDispatcher = new InternalPreviewGetSetScriptCommunicator(
            _mainForm, () => _mainForm.Context.Communication.OnGetModalService(), WebView);

        _mainForm.Context.Communication.CheckBindNonVisualCommunicationWebApiCall(OnNonVisualCommunicationWebApiCall);

        WebView.CoreWebView2InitializationCompleted += (s, a) =>
        {
            // On success the connector is attached and browser features are narrowed. Autofill,
            // password saving, zoom and browser accelerator keys are turned off, and dev tools
            // follow DevToolsUIController.
            if (a.IsSuccess)
            {
                WebView2Helper.CheckSetPreferredColorSchemeEtAl((WebView2)s);

                _connector = new WebView2Connector(_apiCallDispatcher, WebView);
                _connector.Connect();

                WebView.CoreWebView2.Settings.IsGeneralAutofillEnabled = false;
                WebView.CoreWebView2.Settings.IsPasswordAutosaveEnabled = false;
                WebView.CoreWebView2.Settings.IsZoomControlEnabled = false;
                WebView.CoreWebView2.Settings.IsPinchZoomEnabled = false;
                WebView.CoreWebView2.Settings.AreDevToolsEnabled = DevToolsUIController.IsF12DevToolsEnabledIntelli;
                WebView.CoreWebView2.Settings.AreBrowserAcceleratorKeysEnabled = false;

                WebView.CoreWebView2.DOMContentLoaded += OnDomContentLoaded;
                WebView.CoreWebView2.NavigationStarting += OnNavigationStarting;
                WebView.CoreWebView2.FrameCreated += OnFrameCreated;
                WebView.CoreWebView2.ProcessFailed += OnLoadError;
                WebView.CoreWebView2.ContentLoading += OnContentLoading;
                WebView.CoreWebView2.LaunchingExternalUriScheme += OnLaunchingExternalUriScheme;
                WebView.CoreWebView2.ServerCertificateErrorDetected += OnServerCertificateErrorDetected;

                // Sets _isBrowserInitialized; this is the only place it becomes true, so a failed
                // init leaves it false for the watchdog message.
                OnIsBrowserInitializedChanged();

                // Key handling is left to WebView2KeyboardHelper, since the browser's own
                // accelerator keys were disabled above.
                WebView.KeyDown += (_, args) =>
                {
                    WebView2KeyboardHelper.CheckHandleKeyDown(args, ModifierKeys, WebView.CoreWebView2);
                };

                if (DevToolsUIController.AlwaysOpenDevTools)
                {
                    DevToolsUIController.ShowDeveloperTools(WebView);
                }
            }
            else
            {
                // On failure the exception may be null, hence the fallback text.
                // HandleWebView2StartupProblem also stops the watchdog so a second report does not
                // follow.
                LogAndTraceHelper.LogError(a.InitializationException,
                    "WebView2 konnte nicht initialisiert werden: " +
                    (a.InitializationException?.Message ?? "Unknown error."));
                HandleWebView2StartupProblem(a.InitializationException,
                    "WebView2 konnte nicht initialisiert werden.");
            }
        };

        BlazorWebViewInitialized += (s, e) =>
        {
            LogAndTraceHelper.LogInfo("[CEF] BlazorWebView initialized. Language = '" +
                                      e.WebView.CreationProperties?.Language + "'.");

            // Publishes the environment through a static on WebView2Helper so other code can reuse
            // this instance's environment.
            WebView2Helper.CoreWebView2Environment = e.WebView.CoreWebView2.Environment;
            WebView2Helper.CheckSetPreferredColorSchemeEtAl(((BlazorWebView)s)?.WebView);

            e.WebView.CoreWebView2.Settings.AreDefaultContextMenusEnabled = true;
            e.WebView.CoreWebView2.ContextMenuRequested += (_, e2) =>
            {
                // Only editable targets (inputs, text areas) keep the default context menu,
                // filtered; every other target sets Handled = true so no default menu appears.
                if (e2.ContextMenuTarget.IsEditable)
                {
                    if (!DevToolsUIController.IsF12DevToolsEnabledIntelli)
                    {
                        // "inspectElement" is only kept when F12 dev tools are enabled.
                        menuItems_RemoveByName(e2.MenuItems, "inspectElement");
                    }

                    menuItems_RemoveByName(e2.MenuItems, "share");
                    // Removing items can leave separators at the ends or next to each other, so
                    // separators are tidied last.
                    menuItems_RemoveById(e2.MenuItems, 41120);

                    menuItems_RemoveRedundantSeparators(e2.MenuItems);

                    e2.Handled = false;
                }
                else
                {
                    e2.Handled = true;
                }
            };
        };

        // Started last, after all handlers are attached; it is stopped by the first
        // DOMContentLoaded or by a reported startup problem.
        StartStartupWatchdog();
    }

    private void OnServerCertificateErrorDetected(object sender, CoreWebView2ServerCertificateErrorDetectedEventArgs e)
    {
        LogAndTraceHelper.LogInfo($"[CEF] Server certificate error detected: „{e.RequestUri}“, error code: „{e.ErrorStatus}“.");
    }

    private void OnContentLoading(object sender, CoreWebView2ContentLoadingEventArgs e)
    {
        LogAndTraceHelper.LogInfo($"[CEF] Content loading state changed. Navigation ID: „{e.NavigationId}“, " +
                                  $"current URL: '{WebView.Source}', is error page: '{e.IsErrorPage}'.");
    }

    /// <summary>
    /// Bound through the communication context so Web API controllers can reach the same dispatcher
    /// the page scripts use. It returns null when the dispatcher does not exist yet.
    /// </summary>
    private async Task<object> OnNonVisualCommunicationWebApiCall(string message, object data,
        AlternativeNotifyInlineEditingScriptDelegate alternativeNotifyToJSMethod = null)
    {
        LogAndTraceHelper.LogInfo("Received OnNonVisualCommunicationWebApiCall from Web API controller: '" +
                                  message + "'.");
        return _apiCallDispatcher != null
            ? await _apiCallDispatcher.DispatchScriptCall(message, data, alternativeNotifyToJSMethod)
            : null;
    }

    /// <summary>
    /// When called before WebView2 init, _connector is still null, so only the flag is set.
    /// </summary>
    public void NotifyDomReady()
    {
        _isDomReady = true;
        _connector?.NotifyDomReady();
    }

    /// <summary>
    /// The first top-level DOMContentLoaded is the signal that startup succeeded. It satisfies the
    /// _didLoad part of canInvokeScriptRightNow and flushes any queued script calls.
    /// </summary>
    private void OnDomContentLoaded(object sender, CoreWebView2DOMContentLoadedEventArgs args)
    {
        _domContentLoadedCount++;
        LogAndTraceHelper.LogInfo($"[CEF] Loading state changed #{_domContentLoadedCount}. Navigation ID: „{args.NavigationId}“, " +
                                  $"current URL: '{WebView.Source}'.");

        _didLoad = true;
        StopStartupWatchdog();

        checkHandlePreInitSafeInvokeScripts();
    }

    private void OnLoadError(object sender, CoreWebView2ProcessFailedEventArgs args)
    {
        LogAndTraceHelper.LogWarn($"[CEF] Browser load error: „{args.Reason}“ ({args.ExitCode}), process: „{args.ProcessDescription}“.");
    }

    private void OnFrameCreated(object sender, CoreWebView2FrameCreatedEventArgs args)
    {
        LogAndTraceHelper.LogInfo("[CEF] Browser FRAME created: „" + args.Frame.Name + "“.");

        // ReSharper disable once MessageTemplates
        var destroyed = args.Frame.IsDestroyed() != 0;
        if (!destroyed)
        {
            LogAndTraceHelper.LogInfo("[CEF] Browser FRAME is NOT destroyed. Binding events.");

            var frame = args.Frame;

            WebNotificationWebDialogBridge.BindToFrame(frame);

            frame.NavigationStarting += OnFrameNavigationStarting;
            frame.DOMContentLoaded += OnDOMContentLoaded;
        }
        else
        {
            LogAndTraceHelper.LogInfo("[CEF] Browser FRAME is destroyed. Not binding events.");
        }
    }

    private void OnDOMContentLoaded(object sender, CoreWebView2DOMContentLoadedEventArgs e)
    {
        LogAndTraceHelper.LogInfo($"[CEF] Frame DOM content loaded. Navigation ID: „{e.NavigationId}“, " +
                                  $"current URL: '{WebView.Source}'.");
    }

    /// <summary>
    /// Frame navigations follow the same rules as top-level ones, but report the frame name and set
    /// both isInsideFrame and hasParentFrame to true.
    /// </summary>
    private void OnFrameNavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs args)
    {
        LogAndTraceHelper.LogInfo("[CEF] Browser FRAME address changed: „" + args.Uri + "“.");

        // Handled "app:" links are cancelled before the page tree is asked to sync.
        if (TryHandleAppUri(args.Uri))
        {
            args.Cancel = true;
            return;
        }

        var frame = (CoreWebView2Frame)sender;

        LogAndTraceHelper.LogInfo($"[CEF] Browser FRAME „{frame?.Name}“ address changed to „{args.Uri}“.");

        // Cancellation needs three things at once. The URL must be a page-tree URL, the preview
        // tab must be design or wireframe, and the URL must lack the intended-load marker.
        if (CheckOnStartNavigate(args.Uri, frame?.Name, true, true) && ShouldCancelPreviewPageNavigation() && !IsIntendedPreviewContentLoad(args.Uri))
        {
            LogAndTraceHelper.LogInfo("[CEF] Browser FRAME cancelling navigating to address: „" + args.Uri + "“, because preview is in design/wireframe mode.");
            args.Cancel = true;
        }
    }

    /// <summary>
    /// Lets code that deliberately loads preview content mark the URL so the design/wireframe
    /// cancellation lets it through.
    /// </summary>
    private static bool IsIntendedPreviewContentLoad(string uri)
    {
        return !string.IsNullOrEmpty(uri) && uri.Contains("zpintendedpreviewload=");
    }

    private bool CheckOnStartNavigate(string url, string frame = null, bool isInsideFrame = false,
        bool hasParentFrame = false, string parentFrame = null)
    {
        LogAndTraceHelper.LogInfo("Check on start navigate with URL '" + url + "'.");
        var handled = false;

        // The idle-queue lambda runs later and re-checks _mainForm, because the message needs the
        // form's communication context.
        if (Visible && !url.StartsWith("app:") && !url.StartsWith("chrome-devtools:") &&
            !url.StartsWith("chrome-extension:"))
        {
            LogAndTraceHelper.LogInfo("Before async on start navigate with URL '" + url + "'.");

            // ReSharper disable once MessageTemplates
            MainHost.Instance.IdleQueueProcessor.AddAsync("Start navigate to URL '" + url + "'.",
                async () =>
                {
                    if (_mainForm != null)
                    {
                        await _mainForm.Context.Communication.OnMessageFromWinForms.InvokeAsync(
                            new MessageFromWinFormsModel
                            {
                                Message = "PreviewCheckSyncPageTree",
                                Payload = new PreviewCheckSyncPageTreeModel
                                {
                                    Url = url,
                                    Frame = frame,
                                    IsInsideFrame = isInsideFrame,
                                    HasParentFrame = hasParentFrame,
                                    ParentFrame = parentFrame
                                }
                            });
                    }
                });

            if (url.Contains("page-id"))
            {
                handled = true;
            }
        }

        return handled;
    }

    /// <summary>
    /// Decides from the active preview tab index; a missing form falls back to index 0.
    /// </summary>
    private bool ShouldCancelPreviewPageNavigation()
    {
        try
        {
            var currentTab =
                PreviewTopMultiBarActiveViewTabChangedEventArgs.ConvertTabIndex(
                    this._mainForm?.Context.PagesAndPreview.CurrentPreviewModeActiveViewTabIndex ?? 0);

            return currentTab == PreviewTopMultiBarActiveViewTab.DarstellungDesign ||
                   currentTab == PreviewTopMultiBarActiveViewTab.Wireframe;
        }
        catch (Exception ex)
        {
            // Any failure while reading the mode means "do not cancel", so navigation is never
            // blocked by an error here.
            LogAndTraceHelper.LogWarn(ex, "[CEF] Could not determine current preview mode while deciding whether to cancel preview navigation.");
            return false;
        }
    }

    private void OnNavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs args)
    {
        LogAndTraceHelper.LogInfo("[CEF] Browser address changed: „" + args.Uri + "“.");

        if (TryHandleAppUri(args.Uri))
        {
            args.Cancel = true;
            return;
        }

        // Top-level navigations pass no frame information, so the defaults (no frame, no parent)
        // go into the sync message.
        var handled = CheckOnStartNavigate(args.Uri);

        if (handled && ShouldCancelPreviewPageNavigation() && !IsIntendedPreviewContentLoad(args.Uri))
        {
            LogAndTraceHelper.LogInfo("[CEF] Browser cancelling navigating to address: „" + args.Uri + "“, because preview is in design/wireframe mode.");
            args.Cancel = true;
        }
    }

    private void OnLaunchingExternalUriScheme(object sender, CoreWebView2LaunchingExternalUriSchemeEventArgs args)
    {
        LogAndTraceHelper.LogInfo("[CEF] External URI scheme: „" + args.Uri + "“.");
        // Only recognised "app:" pages cancel the external launch; any other scheme proceeds as
        // WebView2 would handle it.
        if (TryHandleAppUri(args.Uri))
        {
            args.Cancel = true;
        }
    }

    private bool TryHandleAppUri(string rawUrl)
    {
        if (string.IsNullOrWhiteSpace(rawUrl))
        {
            return false;
        }

        if (!rawUrl.StartsWith("app:", StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        var relative = rawUrl.Substring("app:".Length);
        relative = relative.Trim('/');

        var page = relative.Split(['?', '#'])[0];
        if (page.EqualsNoCase("ShowZpServerDashboard"))
        {
            // Non-blocking so the navigation event handler returns at once and can set Cancel
            // before the dashboard opens.
            FormHelper.InvokeNonBlockingOnUiThread(this, async () =>
            {
                await ServerBackendDashboardShower.ShowDashboardAsync(ServerBackendDashboardShower.Mode.Dashboard);
            });

            return true;
        }

        return false;
    }

    /// <summary>
    /// Runs a named page script function fire-and-forget, so callers never see its result or
    /// exceptions. The call is marshalled to the UI thread when invoked from a background thread.
    /// When the browser is not ready, the call is queued in order and replayed on the next
    /// DOMContentLoaded.
    /// </summary>
    private void SafeInvokeScript(string methodName, params object[] parameters)
    {
        if (canInvokeScriptRightNow())
        {
            var sb = new StringBuilder();
            sb.AppendLine("[SIS] -----");
            sb.AppendLine($"[SIS] Safe invoking browser script method '{methodName}' with parameters:");
            // Arguments are logged as indented JSON, or "(null)" when there are none.
            sb.AppendLine(Logger.IndentText(parameters.None() ? "[SIS] (null)" : "[SIS] " + JsonConvert.SerializeObject(parameters, Formatting.Indented), "    "));
            sb.AppendLine("[SIS] -----");
            LogAndTraceHelper.LogInfo(sb.ToString());

            if (System.Threading.Thread.CurrentThread.IsBackground)
            {
                FormHelper.InvokeNonBlockingOnUiThread(this, () =>
                {
                    // ReSharper disable once AsyncVoidLambda
                    AsyncHelper.RunSyncFireAndForgetSimple(async () =>
                    {
                        await WebView2Helper.ExecuteScriptFunctionAsync(WebView, methodName, parameters);
                    });
                });
            }
            else
            {
                // ReSharper disable once AsyncVoidLambda
                AsyncHelper.RunSyncFireAndForgetSimple(async () =>
                {
                    await WebView2Helper.ExecuteScriptFunctionAsync(WebView, methodName, parameters);
                });
            }
        }
        else
        {
            _preInitMethodCalls.Add(new Tuple<string, object[]>(methodName, parameters));

            var sb = new StringBuilder();
            sb.AppendLine("[SIS] -----");
            sb.AppendLine($"[SIS] NOT safe invoking browser script method, because browser not yet initialized or cannot execute. Collecting for later. Script method '{methodName}' with parameters:");
            sb.AppendLine(Logger.IndentText(parameters.None() ? "[SIS] (null)" : "[SIS] " + JsonConvert.SerializeObject(parameters, Formatting.Indented), "    "));
            sb.AppendLine("[SIS] -----");
            LogAndTraceHelper.LogInfo(sb.ToString());
        }
    }

    /// <summary>
    /// Ready means all four hold: init succeeded, the control exists, a real page (not about:blank)
    /// is set, and a DOMContentLoaded has fired.
    /// </summary>
    private bool canInvokeScriptRightNow()
    {
        return this._isBrowserInitialized && WebView != null && WebView.Source.ToString() != "about:blank" && _didLoad;
    }

    private void OnIsBrowserInitializedChanged()
    {
        this._isBrowserInitialized = true;
    }

    /// <summary>
    /// Removing the handler before adding it keeps exactly one subscription, even if this runs more
    /// than once.
    /// </summary>
    private void StartStartupWatchdog()
    {
        _startupWatchdogTimer.Stop();
        _startupWatchdogTimer.Tick -= OnStartupWatchdogTimerTick;
        _startupWatchdogTimer.Tick += OnStartupWatchdogTimerTick;
        // 45000 ms is the 45 seconds quoted in the failure messages below.
        _startupWatchdogTimer.Interval = 45000;
        _startupWatchdogTimer.Start();
    }

    private void StopStartupWatchdog()
    {
        _startupWatchdogTimer.Stop();
        _startupWatchdogTimer.Tick -= OnStartupWatchdogTimerTick;
    }

    private void OnStartupWatchdogTimerTick(object sender, EventArgs args)
    {
        // Guards against a tick that was already pending when the page loaded.
        if (_didLoad)
        {
            StopStartupWatchdog();
            return;
        }

        // The message tells apart a WebView2 init that never completed from a page that never
        // loaded after a successful init.
        var reason = _isBrowserInitialized
            ? "BlazorWebView wurde initialisiert, aber die Startseite hat nicht innerhalb von 45 Sekunden geladen."
            : "WebView2 hat die Initialisierung nicht innerhalb von 45 Sekunden abgeschlossen.";
        HandleWebView2StartupProblem(null, reason);
    }

    /// <summary>
    /// Collects runtime diagnostics, logs them with the exception (null on a timeout) and shows one
    /// error box. Later calls return at once.
    /// </summary>
    private void HandleWebView2StartupProblem(Exception exception, string reason)
    {
        if (_didReportStartupProblem)
        {
            return;
        }

        _didReportStartupProblem = true;
        StopStartupWatchdog();

        var report = WebView2RuntimeDiagnostics.Inspect();
        WebView2RuntimeDiagnostics.LogReport(report, exception);

        MainHost.Instance.MessageBoxShow(
            _mainForm,
            WebView2RuntimeDiagnostics.BuildStartupFailureMessage(report, exception, reason),
            RuntimeBaseConfiguration.ApplicationTitle,
            MessageBoxButtons.OK,
            MessageBoxIcon.Error
        );
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The timer is stopped and its handler detached before disposal so no tick reaches a
            // disposed control.
            StopStartupWatchdog();
            _startupWatchdogTimer.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Replays queued calls only when scripts can run now. The list is swapped for a new one before
    /// looping, so a call that is re-queued goes into the fresh list and the loop never edits the
    /// list it is enumerating.
    /// </summary>
    private void checkHandlePreInitSafeInvokeScripts()
    {
        if (canInvokeScriptRightNow() && _preInitMethodCalls.Any())
        {
            var preInitMethodCalls = _preInitMethodCalls;
            this._preInitMethodCalls = new List<Tuple<string, object[]>>();

            foreach (var methodCall in preInitMethodCalls)
            {
                this.SafeInvokeScript(methodCall.Item1, methodCall.Item2);
            }
        }
    }

    #region menu entry manipulation
    
    /// <summary>
    /// Removes only the first item whose name matches; later duplicates stay.
    /// </summary>
    internal static void menuItems_RemoveByName(IList<CoreWebView2ContextMenuItem> menuItems, string name)
    {
        var index = menuItems.FindIndex(x => x.Name.EqualsNoCase(name));

        if (index >= 0)
        {
            menuItems.RemoveAt(index);
        }
    }

    /// <summary>
    /// Removes only the first item with this command ID.
    /// </summary>
    internal static void menuItems_RemoveById(IList<CoreWebView2ContextMenuItem> menuItems, int commandId)
    {
        var index = menuItems.FindIndex(x => x.CommandId == commandId);

        if (index >= 0)
        {
            menuItems.RemoveAt(index);
        }
    }

    /// <summary>
    /// Trims leading and trailing separators, then collapses runs of separators to one. Example:
    /// [Sep, A, Sep, Sep, B, Sep] becomes [A, Sep, Sep, B] after trimming. At i = 1 the first of
    /// the two separators is removed, giving [A, Sep, B].
    /// </summary>
    internal static void menuItems_RemoveRedundantSeparators(IList<CoreWebView2ContextMenuItem> menuItems)
    {
        while (menuItems.Count > 0 && menuItems[0].Kind == CoreWebView2ContextMenuItemKind.Separator)
        {
            menuItems.RemoveAt(0);
        }

        while (menuItems.Count > 0 && menuItems[^1].Kind == CoreWebView2ContextMenuItemKind.Separator)
        {
            menuItems.RemoveAt(menuItems.Count - 1);
        }

        for (var i = 0; i < menuItems.Count - 1; i++)
        {
            if (menuItems[i].Kind == CoreWebView2ContextMenuItemKind.Separator &&
                menuItems[i + 1].Kind == CoreWebView2ContextMenuItemKind.Separator)
            {
                menuItems.RemoveAt(i);
                // Stepping back re-checks the same index, because after removal it holds the next
                // separator of a run of three or more.
                i--;
            }
        }
    }
    
    #endregion
}
