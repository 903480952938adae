/*
 * Drives the layout designer's live preview: each time the working copy of the variant changes in
 * a way that needs rendering, it regenerates a static preview on a background worker, serves it
 * through a local preview web server and points the embedded WebView2 browser at the new URL.
 * Initialize must run first, because every other member reads the shared `_information`, timer and
 * worker it sets up. Two reset events record whether generation has finished and whether the
 * browser has loaded, so callers can wait for both. A progress overlay is shown when a build
 * starts and hidden once it completes, gated by timestamps so that stale show and hide requests
 * are dropped.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Zeta.VoyagerLibrary.Core.Gui;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using ZetaAsync;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ColorSelection.Environment;
using NorvoFen.Main.ColorSelection.PresetsSync;
using NorvoFen.Main.Dynamic;
using NorvoFen.Main.Html.WebView2;
using NorvoFen.Main.Layout.DeveloperMode.DirtyCalculation;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Form;
using NorvoFen.Main.Layout.LayoutDesigner.Main.FormPreviewBrowser;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Webserver;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.BackgroundThreading;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBase.Files;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Preview;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.LocalStorage;
using ZetaShortPaths;
using Timer = System.Timers.Timer;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.FormControllers;

public class LayoutDesignerPreviewController
{
    /// <summary>
    /// Starts signaled so that waiting before any build has run returns at once; it is reset when a
    /// build starts and set again at the end of the completion handler.
    /// </summary>
    private readonly ManualResetEventSlim _previewGenerationFinished = new(true);
    /// <summary>
    /// Starts unsignaled and is set by DOMContentLoaded or by a cancelled or failed build; a
    /// successful build leaves it unsignaled until the browser reports the new page.
    /// </summary>
    private readonly ManualResetEventSlim _webBrowserFinishedLoading = new(false);
    /// <summary>
    /// Ticks of the most recent show and hide requests; the UI-thread callbacks compare them so
    /// that only the newer request takes effect.
    /// </summary>
    private long _lastWantShowTimeStamp;
    private long _lastWantHideTimeStamp;
    /// <summary>
    /// Raised on each real show and lowered on each real hide; the overlay is hidden only while it
    /// is at most 1.
    /// </summary>
    private int _visibleCount;
    /// <summary>
    /// Remembers the progress flag of a delayed start until the timer fires.
    /// </summary>
    private bool _showProgressControl;
    private LayoutEditorInformation _information = null!;
    private QueuingBackgroundWorkerController _previewGenerationBackgroundWorker = null!;
    private string? _webOutputMediaFolder;
    private DirectoryInfo? _previewOutputBaseFolderPath;
    /// <summary>
    /// Debounce timer: each delayed start restarts it, so a burst of changes within 500 ms leads to
    /// a single build.
    /// </summary>
    private Timer _startBuildTimer = null!;

    [AllowNull]
    [MaybeNull]
    private LayoutPreviewWebServer _previewWebServer;

    /// <summary>
    /// Lazily creates the web server on first use.
    /// </summary>
    private LayoutPreviewWebServer previewWebServer => _previewWebServer ?? (_previewWebServer = new LayoutPreviewWebServer());

    [AllowNull]
    [MaybeNull]
    private static DirectoryInfo _sharedPreviewOutputBaseFolderPath;

    /// <summary>
    /// One folder per process under the temp directory, named with the tick count at first access,
    /// so separate runs use different folders; all controller instances share it.
    /// </summary>
    public static DirectoryInfo PreviewOutputBaseFolderPath
    {
        get
        {
            return _sharedPreviewOutputBaseFolderPath ?? (_sharedPreviewOutputBaseFolderPath = ZspIOHelper.GetTempDirectory()
                    .CombineDirectory($"ZP-LayoutPreview-{DateTime.Now.Ticks}"));
        }
    }

    #region Initialization, Shutdown

    /// <summary>
    /// Call order matters: the timer is created before NotifyVariantChanged and
    /// StartBackgroundPreviewGeneration, both of which depend on it, and the folder and caches are
    /// prepared before the first build starts.
    /// </summary>
    internal void Initialize(LayoutEditorInformation information)
    {
        _information = information;

        _previewOutputBaseFolderPath = PreviewOutputBaseFolderPath.CheckCreate();

        // Empties the shared folder so that output from an earlier session is not served.
        _previewOutputBaseFolderPath.SafeDeleteContents();

        _information.WebProject.Context.CachingEnvironment?.MemCacheManager.InvalidateData(
            LayoutEditorPreviewGeneratorAccurate.MemCacheClearerWidgetsPreserver);
        _information.WebProject.Context.CachingEnvironment?.SqlCacheManager.InvalidateData();

        _previewGenerationBackgroundWorker =
            new QueuingBackgroundWorkerController(MainHost.Instance);

        _startBuildTimer = new Timer {Interval = 500};
        _startBuildTimer.Elapsed += startBuildTimer_Tick;

        NotifyVariantChanged();

        // CoreWebView2 is null until WebView2 has finished initializing, so the process-failure
        // and DOMContentLoaded handlers can only be attached inside this callback, and only if
        // initialization succeeded.
        _information.GuiInfo.BrowserInfo.Browser.CoreWebView2InitializationCompleted +=
            delegate(object? _, CoreWebView2InitializationCompletedEventArgs a)
            {
                if (a.IsSuccess)
                {
                    _information.GuiInfo.BrowserInfo.Browser.CoreWebView2.ProcessFailed +=
                        WebView2Helper.OnWebView2ProcessFailed;
                    _information.GuiInfo.BrowserInfo.Browser.CoreWebView2.DOMContentLoaded +=
                        webBrowser_DomContentLoaded;
                }
            };

        // Keeps the progress overlay centred over the browser when it is resized.
        _information.GuiInfo.BrowserInfo.Browser.SizeChanged += webBrowser_SizeChanged;

        _webOutputMediaFolder = _information.WebProject.SettingsOutput
            .GetOutputMediaFolder(new StoreInformation(OutputFlavor.All)).FullName;

        previewWebServer.Initialize();

        ClearScrollPosition();

        // The first build runs immediately rather than after the debounce delay.
        StartBackgroundPreviewGeneration(true);

        _information.ChangesNotificationController.CheckStartWatching(
            _information.EditingContext.WorkingCopyOfLayout.Value);

        // Shows the overlay synchronously once the form is on screen, because the asynchronous
        // show from the first build may arrive before the form exists.
        information.GuiInfo.OwningForm.Shown += (_, _) =>
            {
                showProgressControl(InvokeMode.Sync);
            };
    }

    private void checkCopyAndAdjustWebFontsEtAll()
    {
        var webFontsHandler = new WebFontsAfterItemStoreHandler(_information.WebProject, StoreInformation.All);
        webFontsHandler.CheckHandle();
    }

    /// <summary>
    /// If the online shop is enabled, fills the two placeholders in the shop's `zp.inc.php` with
    /// the local SQLite database path and the preview images folder. The result is written under
    /// `preview\assets\php\shop` in the preview output folder, and only if a placeholder was
    /// actually replaced; the source file is left unchanged.
    /// </summary>
    private void checkCopyAndAdjustShopConfig()
    {
        var wantOnlineShop = new ShopSettingsController(_information.WebProject.CreateShopContext())
            .WantOnlineShop;

        if (wantOnlineShop)
        {
            var file = MainHost.Instance.FolderStorageManager.ShopFilesFolder.CombineFile("zp.inc.php");
            if (file is {Exists: true})
            {
                var fileContent = file.ReadAllText();
                var fileContentOld = fileContent;

                var sqliteFile = new ShopLocalStorageController(_information.WebProject.CreateShopContext())
                    .GetDbFilePath();
                // Example: a line holding `{LocalShopDbFilePath}` receives the full path of the
                // shop's database file.
                fileContent = fileContent.Replace("{LocalShopDbFilePath}", sqliteFile.FullName);

                var imagesBaseFolderPath = _information.WebProjectOriginal.SettingsOutput.GetPreviewBaseFolder();
                fileContent = fileContent.Replace("{ImagesBaseFolderPath}", imagesBaseFolderPath.FullName);

                if (fileContentOld != fileContent)
                {
                    var fileOut = _previewOutputBaseFolderPath.CombineDirectory("preview\\assets\\php\\shop")
                        .CombineFile(file.Name);
                    fileOut.Directory!.CheckCreate();

                    fileOut.WriteAllText(fileContent);
                }
            }
        }
    }

    /// <param name="sender"> The source of the event.</param>
    /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
    private void webBrowser_SizeChanged(object? sender, EventArgs e)
    {
        repositionProgressControl();
    }


    /// <summary>
    /// Cancels and waits for any running build before deleting the output folder, so that files
    /// being written are not removed.
    /// </summary>
    public void Shutdown()
    {
        StopBackgroundPreviewGenerationAndWait();
        _previewOutputBaseFolderPath.SafeDeleteDirectory();
    }

    #endregion

    #region Public Interface

    public void NotifyLoaded()
    {
    }

    /// <summary>
    /// Re-binds the value-changed handler to the newly selected variant's working copy.
    /// </summary>
    public void NotifyVariantChanged()
    {
        bindEvents();
    }

    #endregion

    private void bindEvents()
    {
        if (!isClosing)
        {
            if (_information.EditingContext.WorkingCopyOfVariant?.Value != null)
            {
                // The handler is removed before it is added again, so repeated calls for the same
                // variant do not subscribe twice.
                _information.EditingContext.WorkingCopyOfVariant.Value.ValueChanged.Remove(
                    userItemDefinitions_ValueChanged);
                _information.EditingContext.WorkingCopyOfVariant.Value.ValueChanged.Add(
                    userItemDefinitions_ValueChanged, true);
            }
        }
    }

    /// <summary>
    /// Calls the page's `notifyFromHost` JavaScript function with a method name and JSON payload.
    /// Nothing is sent if the browser is not initialized or is showing about:blank. WebView2 must
    /// be used on the UI thread, so calls from background threads are marshalled there without
    /// blocking, and the script runs fire-and-forget.
    /// </summary>
    public void NotifyInlineEditingScript(string methodName, string jsonParameter)
    {
        LogAndTraceHelper.LogInfo("-----");
        LogAndTraceHelper.LogInfo($"About to notify Chromium with method „{methodName}“ and JSON:");
        LogAndTraceHelper.LogInfo(Logger.IndentText(jsonParameter, "    "));
        LogAndTraceHelper.LogInfo("-----");

        if (_information?.GuiInfo?.BrowserInfo?.IsBrowserInitialized == true)
        {
            if (!"about:blank".EqualsNoCase(_information.GuiInfo.BrowserInfo.Browser?.Source.ToString()))
            {
                var browser = _information.GuiInfo.BrowserInfo.Browser;
                if (browser is not null)
                {
                    if (Thread.CurrentThread.IsBackground)
                    {
                        _information.GuiInfo.OwningForm?.InvokeNonBlockingOnUiThread(() =>
                            {
                                AsyncHelper.RunSyncFireAndForgetSimple(() =>
                                        browser.ExecuteScriptFunctionAsync("notifyFromHost", methodName, jsonParameter)
                                );
                            }
                        );
                    }
                    else
                    {
                        AsyncHelper.RunSyncFireAndForgetSimple(() =>
                            browser.ExecuteScriptFunctionAsync("notifyFromHost", methodName, jsonParameter));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs on a thread-pool thread, because System.Timers.Timer raises Elapsed there. The timer is
    /// stopped first so that its default auto-reset does not fire the build again.
    /// </summary>
    private void startBuildTimer_Tick(object sender, EventArgs e)
    {
        _startBuildTimer.Stop();

        doStartBackgroundPreviewGeneration(_showProgressControl);
    }

    /// <summary>
    /// With `startImmediately` false, any pending tick is cancelled and the 500 ms delay starts
    /// over, which is how changes are coalesced.
    /// </summary>
    internal void StartBackgroundPreviewGeneration(bool startImmediately, bool showProgressControl = true)
    {
        _startBuildTimer.Stop();

        if (startImmediately)
        {
            doStartBackgroundPreviewGeneration(showProgressControl);
        }
        else
        {
            _showProgressControl = showProgressControl;
            _startBuildTimer.Start();
        }
    }

    /// <summary>
    /// Cancels and waits for any running build, then queues a new one. The two local functions
    /// share `previewGenerator` and `url` through closure: the worker sets them and the completion
    /// handler reads them.
    /// </summary>
    private void doStartBackgroundPreviewGeneration(bool showProgressControl = true)
    {
        LayoutEditorPreviewGeneratorAccurate? previewGenerator = null;

        StopBackgroundPreviewGenerationAndWait();

        if (!isClosing)
        {
            // Both events are reset before the work is queued, so waiters block until this build
            // finishes and the browser loads its result.
            _previewGenerationFinished.Reset();
            _webBrowserFinishedLoading.Reset();

            if (showProgressControl)
            {
                this.showProgressControl();
            }

            string? url = null;


            void bw_DoWork(BackgroundWorker bw, DoWorkEventArgs a)
            {
                // The worker thread does not inherit the UI culture, so it is applied here.
                MainHost.Instance.ApplyCulture();
                // Balanced by PopIgnoreFileChanges in the completion handler.
                _information.ChangesNotificationController.PushIgnoreFileChanges();

                // do work on background thread
                bw.CheckThrowCancel();

                // do work on background thread
                var cachingEnvironment = _information.WebProject.Context.CachingEnvironment;
                cachingEnvironment?.MemCacheManager.InvalidateData(
                    LayoutEditorPreviewGeneratorAccurate.MemCacheClearerWidgetsPreserver);
                cachingEnvironment?.SqlCacheManager.InvalidateData();

                // do work on background thread
                bw.CheckThrowCancel();

                previewGenerator =
                    createPreviewGenerator();

                // Clears the preview folder before generation, so files from earlier builds are
                // not left behind.
                previewGenerator.PreviewBaseFolderPath.SafeDeleteDirectoryContents();

                checkCopyAndAdjustShopConfig();
                checkCopyAndAdjustWebFontsEtAll();

                // Generation receives a cancelable from the worker, so a new request can interrupt
                // it and the checks around it end the run early.
                previewGenerator.CreatePreview(bw.GetCancelable());

                bw.CheckThrowCancel();

                // do work on background thread
                bw.CheckThrowCancel();

                var previewFilePathFull = previewGenerator.PreviewFilePath;

                // do work on background thread
                bw.CheckThrowCancel();

                previewWebServer.SetLayoutPreviewBaseFolderPath(
                    _information.WebProject,
                    _information.EditingContext.WorkingCopyOfLayout.Value,
                    _information.EditingContext.WorkingCopyOfVariant?.Value,
                    previewGenerator.PreviewBaseFolderPath.FullName,
                    _webOutputMediaFolder);

                // do work on background thread
                bw.CheckThrowCancel();

                // The page path relative to the preview root, for example `index.html` when the
                // page file lies directly in the root, which is appended to the server's base URL.
                var previewUrlPath =
                    previewGenerator.PreviewBaseFolderPath.FullName.GetRelativePath(previewFilePathFull.FullName);

                // do work on background thread
                bw.CheckThrowCancel();

                url = previewWebServer.LayoutPreviewBaseUrl.CombineVirtual(previewUrlPath);
                // A random part makes each build's URL different from the one the browser is
                // already showing.
                url = url.AppendRandom();
                url = url.AppendParameter("is-inside-zp-layout-editor", "true");
            }

            // Runs in every outcome. It restores file-change handling, releases the generator and,
            // on success, navigates the browser. It sets `_previewGenerationFinished` at the end,
            // so waiters are released whether the build succeeded, was cancelled or failed.
            void bw_RunWorkerCompleted(BackgroundWorker bw, ExtendedRunWorkerCompletedEventArgs e)
            {
                _information?.ChangesNotificationController?.PopIgnoreFileChanges();

                previewGenerator?.Uninitialize();

                if (e.Error == null)
                {
                    if (e.Cancelled)
                    {
                        _webBrowserFinishedLoading.Set();
                        hideProgressControl();
                    }
                    else
                    {
                        if (!isClosing)
                        {
                            // Navigation is posted asynchronously to the UI thread; any current
                            // load is stopped before Source is set.
                            _information?.GuiInfo?.BrowserInfo?.Browser?.InvokeOnUiThread(InvokeMode.Async, () =>
                            {
                                _information.GuiInfo.BrowserInfo.Browser?.Stop();
                                if (_information.GuiInfo.BrowserInfo.Browser is not null && url is not null)
                                {
                                    _information.GuiInfo.BrowserInfo.Browser.Source =
                                        new Uri(url);
                                }
                            });

                            hideProgressControl();
                        }
                    }
                }
                else
                {
                    _webBrowserFinishedLoading.Set();

                    hideProgressControl();

                    // A cancellation reported as an exception is ignored; any other error is shown
                    // to the user and logged.
                    if (!e.Error.IsOperationCanceledException())
                    {
                        MainHost.Instance.NotifyAboutException(e.Error);
                        LogAndTraceHelper.LogError(e.Error);
                    }
                }

                _previewGenerationFinished.Set();
            }

            _previewGenerationBackgroundWorker.RunWorkerAsync(
                bw_DoWork,
                (a, b) => { },
                (a, b) => { },
                (a, b) => { },
                (a, b) => { },
                bw_RunWorkerCompleted,
                null,
                true);
        }
    }

    /// <summary>
    /// Builds the generator for the page currently selected in the main form's page tree, using the
    /// type's default value when there is none, and writes into the shared output folder.
    /// </summary>
    private LayoutEditorPreviewGeneratorAccurate createPreviewGenerator()
    {
        var mh = MainHost.Instance;
        var webProject = _information.WebProject;

        LayoutEditorPreviewGeneratorAccurate previewGenerator;
        {
            var idTreePage = MainHost.Instance.ApplicationContext?.MainForm?.Context.PagesAndPreview.TreeCurrentPageId;

            previewGenerator = new(
                mh,
                webProject,
                idTreePage ?? default,
                _previewOutputBaseFolderPath!.FullName);
        }

        previewGenerator.Initialize(
            _information.EditingContext.WorkingCopyOfLayout,
            _information.EditingContext.WorkingCopyOfVariant);

        return previewGenerator;
    }

    /// <summary>
    /// Counts as not closing when no IsClosing delegate is set.
    /// </summary>
    private bool isClosing => _information.IsClosing?.Invoke() == true;

    /// <summary>
    /// Returns at once while closing; otherwise waits first for generation and then for the
    /// browser, each with a 5000 timeout.
    /// </summary>
    public void WaitUntilBackgroundPreviewGenerationFinishedAndWebBrowserLoaded()
    {
        if (!isClosing)
        {
            waitUntilBackgroundPreviewGenerationFinished();
            waitUntilWebBrowserLoaded();
        }
    }

    public void StopBackgroundPreviewGenerationAndWait()
    {
        indicateStopPreviewGeneration();
        waitUntilBackgroundPreviewGenerationFinished();
    }

    private void waitUntilBackgroundPreviewGenerationFinished()
    {
        if (!_previewGenerationFinished.IsSignaled())
        {
            _previewGenerationFinished.SafeWaitOne(5000);
        }
    }

    private void waitUntilWebBrowserLoaded()
    {
        _webBrowserFinishedLoading.SafeWaitOne(5000);
    }

    private void indicateStopPreviewGeneration()
    {
        _previewGenerationBackgroundWorker?.CancelAsync();
    }

    /// <param name="sender"> The source of the event.</param>
    /// <param name="args">An <see cref="CoreWebView2DOMContentLoadedEventArgs"/> that contains the event data.</param>
    private void webBrowser_DomContentLoaded(object sender, CoreWebView2DOMContentLoadedEventArgs args)
    {
        _webBrowserFinishedLoading.Set();
        hideProgressControl();

        _information.ChangesNotificationController.PopIgnoreFileChanges();
    }

    /// <param name="sender"> The source of the event.</param>
    /// <param name="args">An <see cref="LayoutConfigurationItemValueChangesEventArgs"/> that contains the event data.</param>
    private void userItemDefinitions_ValueChanged(object? sender, LayoutConfigurationItemValueChangesEventArgs args)
    {
        if (!isClosing)
        {
            var wantRender = args.WantRender();

            if (wantRender)
            {
                StartBackgroundPreviewGeneration(false);
            }
        }
    }

    internal void ClearScrollPosition()
    {
    }

    /// <summary>
    /// Moves the overlay onto the form and centres it over the browser. The browser's location is
    /// mapped through screen coordinates into the form's client coordinates. Example: browser at
    /// (100, 50) sized 800×600 and overlay 200×100 give Left 100 + 300 = 400 and Top 50 + 250 =
    /// 300.
    /// </summary>
    private void repositionProgressControl()
    {
        var info = _information.GuiInfo;
        var progressControl = info.ProgressControl;
        var browserInfo = info.BrowserInfo;

        if (progressControl != null && browserInfo.Browser != null)
        {
            var form = browserInfo.Browser.FindForm();
            if (form != null)
            {
                var browserLocation =
                    form.PointToClient(browserInfo.Browser.Parent!.PointToScreen(browserInfo.Browser.Location));
                progressControl.Parent = form;

                progressControl.Left = browserLocation.X + (browserInfo.Browser.Width - progressControl.Width) / 2;
                progressControl.Top = browserLocation.Y + (browserInfo.Browser.Height - progressControl.Height) / 2;
            }
        }
    }

    private void showProgressControl(InvokeMode asyncMode = InvokeMode.Async)
    {
        if (!isClosing)
        {
            var progressControl = _information?.GuiInfo?.ProgressControl;

            if (progressControl is not null && !progressControl.IsDisposed)
            {
                LogAndTraceHelper.LogInfo("[PROGR] Show.");
                _lastWantShowTimeStamp = DateTime.Now.Ticks;
                // The timestamp is checked inside the callback: if a hide was requested after this
                // show but before the callback ran, the overlay stays hidden.
                _information.GuiInfo.ProgressControl.InvokeOnUiThread(asyncMode, () =>
                    {
                        if (!isClosing && _lastWantShowTimeStamp > _lastWantHideTimeStamp)
                        {
                            _visibleCount += 1;
                            LogAndTraceHelper.LogInfo($"[PROGR] REAL Show. {_visibleCount}.");
                            repositionProgressControl();
                            _information.GuiInfo.ProgressControl.Visible = true;
                        }
                    }
                );
            }
        }
    }

    private void hideProgressControl()
    {
        var progressControl = _information.GuiInfo.ProgressControl;
        // Does nothing before the overlay has a window handle, since the call is marshalled to its
        // UI thread.
        if (progressControl is not null && progressControl.IsHandleCreated && !progressControl.IsDisposed)
        {
            LogAndTraceHelper.LogInfo("[PROGR] Hide.");
            _lastWantHideTimeStamp = DateTime.Now.Ticks;
            _information.GuiInfo.ProgressControl.InvokeOnUiThread(InvokeMode.Async, () =>
            {
                if (_lastWantHideTimeStamp > _lastWantShowTimeStamp)
                {
                    _visibleCount -= 1;

                    if (_visibleCount <= 1)
                    {
                        LogAndTraceHelper.LogInfo($"[PROGR] REAL Hide. {_visibleCount}.");
                        _information.GuiInfo.ProgressControl.Visible = false;
                    }
                }
            });
        }
    }
}
