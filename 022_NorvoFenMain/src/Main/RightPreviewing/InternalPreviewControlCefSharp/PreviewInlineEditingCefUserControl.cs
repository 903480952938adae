using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using ZetaAsync;
using ZetaShortPaths;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Html.CefSharp;
using BrowserContextMenuHandler = NorvoFen.Main.Main.MainWindow.FirstStartIntroduction.Browser.BrowserContextMenuHandler;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Main.MainWindow.Core;
using NorvoFen.Main.Main.MainWindow.Operations.EditProject;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.Main.Main.RightAreaSection.General;
using NorvoFen.Main.Main.RightPreviewing.Helper;
using NorvoFen.Main.Main.RightPreviewing.InternalAndExternalPreviewWebServer;
using NorvoFen.Main.Preview.InternalWebServer;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp.AppCommand;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp.JavaScriptCommunication;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp.UrlHandling;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication;
using NorvoFen.Main.Main.RightPreviewing.Operations.Article;
using NorvoFen.Main.Main.RightPreviewing.Operations.Container;
using NorvoFen.Main.Main.RightPreviewing.Operations.Page;
using NorvoFen.Main.Main.RightPreviewing.Operations.Paragraph;
using NorvoFen.Main.Main.RightPreviewing.Operations.ParagraphColumn;
using NorvoFen.Main.Main.RightPreviewing.Operations.Symlink;
using PreviewArticleCutController = NorvoFen.Main.Preview.UI.Operations.Article.PreviewArticleCutController;
using PreviewParagraphCutController = NorvoFen.Main.Preview.UI.Operations.Paragraph.PreviewParagraphCutController;
using PreviewParagraphCopyController = NorvoFen.Main.Preview.UI.Operations.Paragraph.PreviewParagraphCopyController;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Logging;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeGui.ExtendedCefWebBrowser;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp;

    /// <summary>
    /// Registers itself with the UI command routing engine in its constructor, so the routing
    /// engine calls CheckCommandEnabled and ExecuteCommand while commands are routed, and
    /// PerformUpdateUI forwards to the control's base update logic.
    /// </summary>
    public class PreviewInlineEditingCefUserControl : DevExpressXtraUserControlBase, IUICommandRoutingTarget, IElementInMainWindowTab
    {
        /// <summary>
        /// While true, loadUrl hands the URL to the page script ("loadUrl") instead of loading the
        /// content frame. loadUrl clears it only when scripts can run at that moment. Because it is
        /// static, the value is shared by every instance, and the public setter lets other code set
        /// it back for a new project.
        /// </summary>
        public static bool IsFirstLoadUrlInNewProject { get; set; } = true;

        /// <summary>
        /// Suffix of the persisted key "devTools.visible.MainWindow". checkBindDevTools writes it
        /// when the host window closes, and OnIsBrowserInitializedChanged reads it to reopen the
        /// developer tools.
        /// </summary>
        private const string MainFormDevToolsKey = "MainWindow";

        /// <summary>
        /// Created by the background task in OnIsBrowserInitializedChanged once the browser's inner
        /// widget window is found below _browserHandle.
        /// </summary>
        private ChromeWidgetMessageInterceptor _messageInterceptor;
        /// <summary>
        /// Window handle of the browser control, captured in OnBrowserHandleCreated. It stays
        /// IntPtr.Zero until that event fires, and the polling task keeps searching below whatever
        /// value it holds.
        /// </summary>
        private IntPtr _browserHandle;
        /// <summary>
        /// Readonly and set to true, so the widget-message interceptor task is always started after
        /// initialization.
        /// </summary>
        private readonly bool _multiThreadedMessageLoopEnabled = true;
        private string _lastPreviewFilePath = string.Empty;
        /// <summary>
        /// HTTP URL that PreviewUrlGenerator produced for the last shown file. CheckDoUpdatePreview
        /// passes it back into ShowFile.
        /// </summary>
        private string _lastPreviewHttpUrl = string.Empty;
        /// <summary>
        /// Gate for app commands coming from the page. CheckAllow must return true for a command to
        /// run, and the gate is cleared on every DOMContentLoaded.
        /// </summary>
        private readonly AppCommandDoubleCallProtector _protector;
        /// <summary>
        /// Re-entrancy guard for ShowFile. It is set for the synchronous part of the method only,
        /// so the navigation posted to the UI thread may still run after the guard is cleared.
        /// </summary>
        private bool _isDuringFillPage = false;
        /// <summary>
        /// When false, navigations are not mirrored into the page tree. ShowFile sets it false
        /// before navigating, so that navigation does not reselect the tree. CheckOnStartNavigate
        /// sets it back to true after handling a navigation in page mode.
        /// </summary>
        private bool _needFollowLinksIntoTree = true;
        private ExtendedPageTreeSelectionInformation _selectionInfo;
        /// <summary>
        /// Last write time of the last previewed file. DateTime.MinValue makes any existing file's
        /// date count as newer.
        /// </summary>
        private DateTime _previewFilePathDate = DateTime.MinValue;
        /// <summary>
        /// Set to true once, after a successful CoreWebView2 initialization, and never set back.
        /// ResetStates leaves it unchanged.
        /// </summary>
        private bool _isBrowserInitialized = false;

        /// <summary>
        /// Keeps the JavaScript-to-C# bound object registered after initialization, so that
        /// JavaScript calls reach _apiCallDispatcher.
        /// </summary>
        private readonly List<JavaScriptToCSharpCallerAsyncBoundObject> _hostObjects = new List<JavaScriptToCSharpCallerAsyncBoundObject>();
        /// <summary>
        /// Ensures the Closing handler that saves the DevTools visibility is attached to the host
        /// form only once.
        /// </summary>
        private bool _devToolsBound;
        /// <summary>
        /// Base folder of the project for which the content frame page was last loaded. A null or
        /// empty value, or a different project path, makes ensureContentFrameUrlLoaded load the
        /// content frame again.
        /// </summary>
        private string _contentFrameLoadedForProjectPath = null;

        /// <summary>
        /// True only while the ContextMenuPage command shows pagePopupMenu. That lets
        /// pagePopupMenu_BeforePopup skip its UIContextChangePreventer check for that popup.
        /// </summary>
        private bool _wantContextMenu = false;

        /// <summary>
        /// Navigation target held until the browser is initialized. checkHandlePreInitText loads it
        /// and clears it, and doLoad clears it after any navigation on an initialized browser.
        /// </summary>
        private string _preInitNavigateTo = null;
        /// <summary>
        /// Script calls deferred by SafeInvokeScript while the browser is not ready. They are
        /// replayed in arrival order by checkHandlePreInitSafeInvokeScripts, and ResetStates
        /// discards them.
        /// </summary>
        private List<Tuple<string, object[]>> _preInitMethodCalls = new List<Tuple<string, object[]>>();
        /// <summary>
        /// Serves get/set calls arriving from page script through the registered bound object. It
        /// is created before initialization because the init handler registers it.
        /// </summary>
        private PreviewGetSetScriptCommunicator _apiCallDispatcher;
        /// <summary>
        /// Counts DOMContentLoaded events, only for log lines.
        /// </summary>
        private int _domContentLoadedCount = 0;
        /// <summary>
        /// True from doLoad("about:blank") until a DOMContentLoaded event sees the browser actually
        /// on about:blank. Meanwhile canInvokeScriptRightNow returns false and script calls are
        /// queued.
        /// </summary>
        private bool _aboutBlankPending = false;

        /// <summary>
        /// Designer-created container for components that need disposal; Dispose releases it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// "Loading" panel shown until the first DOMContentLoaded calls HideLoadingPanel. Nothing
        /// in this class shows it again.
        /// </summary>
        private Panel firstTimeLoadingPanel;
        private MyLabelControl label4;
        private MyBarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem buttonRefresh;
        private DevExpress.XtraBars.BarButtonItem buttonProperties;
        private DevExpress.XtraBars.BarButtonItem buttonViewSource;
        /// <summary>
        /// Page context menu holding the refresh, URL-properties and view-source buttons. The
        /// ContextMenuPage app command shows it at the mouse position.
        /// </summary>
        private MyPopupMenu pagePopupMenu;

        /// <summary>
        /// In design mode only InitializeComponent runs. Browser, ActionsController, _protector and
        /// _apiCallDispatcher then stay null, which is why much of the class uses null-conditional
        /// access on them.
        /// </summary>
        public PreviewInlineEditingCefUserControl()
        {
            InitializeComponent();

            if (!DesignModeHelper.IsDesignMode)
            {
                // The browser is created and docked after InitializeComponent, so it is added to
                // the control collection after the designer controls.
                Browser = new CefPreviewWebBrowserControl();
                Browser.Dock = DockStyle.Fill;

                Controls.Add(Browser);

                // The handle must be captured before initialization completes, because the
                // interceptor task searches for the inner widget window below it.
                Browser.HandleCreated += OnBrowserHandleCreated;
                Browser.NeedUpdateUI += OnBrowserNeedUpdateUI;

                _protector = new AppCommandDoubleCallProtector();
                ActionsController = new CefPreviewActionsController(this);

                _apiCallDispatcher = new PreviewGetSetScriptCommunicator(this, this, Browser);
                // Handlers that need CoreWebView2 are attached only when initialization succeeds.
                // On failure nothing is wired, _isBrowserInitialized stays false, and script calls
                // keep being queued.
                Browser.CoreWebView2InitializationCompleted += (b, a) =>
                {
                    if (a.IsSuccess)
                    {
                        // Exposes _apiCallDispatcher to page script; the returned registration
                        // object is kept alive in _hostObjects.
                        _hostObjects.Add(JavaScriptToCSharpCallerAsyncBoundObjectRegistration.Register(Browser, _apiCallDispatcher));
                        Browser.CoreWebView2.ProcessFailed += WebView2Helper.OnWebView2ProcessFailed;
                        Browser.CoreWebView2.DOMContentLoaded += OnDomContentLoaded;
                        Browser.CoreWebView2.StatusBarTextChanged += OnBrowserStatusMessage;
                        Browser.CoreWebView2.DocumentTitleChanged += OnBrowserTitleChanged;
                        Browser.CoreWebView2.NavigationStarting += OnNavigationStarting;
                        Browser.CoreWebView2.FrameCreated += OnFrameCreated;
                        Browser.CoreWebView2.ProcessFailed += OnLoadError;
                        // Each context-menu request builds a fresh BrowserContextMenuHandler for
                        // this control and passes it the raw WebView2 event.
                        Browser.CoreWebView2.ContextMenuRequested += (sender, args) =>
                        {
                            new BrowserContextMenuHandler(this, true).OnBeforeContextMenu((CoreWebView2)sender, args);
                        };
                        // Called after all event handlers are attached, so a pre-init navigation
                        // started from it already passes through OnNavigationStarting and
                        // OnDomContentLoaded.
                        OnIsBrowserInitializedChanged();
                        Browser.PreviewKeyDown += (_, _) =>
                        {
                        };
                        Browser.KeyPress += (_, _) =>
                        {
                        };
                        // Key presses in the browser are handed to the keyboard helper along with
                        // the modifier keys held at that moment, so host shortcuts can act while
                        // the browser has focus.
                        Browser.KeyDown += (_, args) =>
                        {
                            WebView2KeyboardHelper.CheckHandleKeyDown(args, this, ModifierKeys, Browser);
                        };
                    }
                };

                // From here on the routing engine consults this control for command state and
                // execution.
                UICommandRoutingEngine.Current.AddTarget(this);
                // Attaches the close helper to the page popup menu; the returned object is not
                // stored.
                new PopupMenuCloseHelper(pagePopupMenu);

                // The loading panel takes the skin's HTML background color, or black when no skin
                // is active.
                firstTimeLoadingPanel.BackColor = ProducerSkinManager.Instance.CurrentSkin?.HtmlBrowserAppearanceInfos.BackgroundColor ?? Color.Black;
            }
        }

        /// <summary>
        /// Null when the control is created in design mode.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CefPreviewWebBrowserControl Browser { get; }

        /// <summary>
        /// True only while the control is visible and the browser has finished initializing.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanExecuteShowDevTools => Visible && _isBrowserInitialized;

        /// <summary>
        /// Marshals to the UI thread because it is called from the DOMContentLoaded handler and may
        /// be reached from other threads.
        /// </summary>
        public void HideLoadingPanel()
        {
            FormHelper.InvokeOnUiThread(this, () =>
            {
                firstTimeLoadingPanel.Visible = false;
            });
        }

        /// <summary>
        /// Article-scoped commands (Copy, Cut, Delete, MoveUp, MoveDown, SetActiveInactive,
        /// Properties) need a loaded, non-empty project plus a context-menu article ID. Paste needs
        /// an article on the clipboard instead, and InsertNewArticle needs only the project. Any
        /// other command continues routing to further targets. Example: a project with IsLoaded
        /// true but IsEmpty true disables all nine.
        /// </summary>
        UICommandResultInformation IUICommandRoutingTarget.CheckCommandEnabled(ref bool isEnabled, UICommand command, UICommandArgs args)
        {
            WebProject webProject = MainHost.Instance.Project;
            // The property pattern also yields false when no project exists.
            bool projectLoaded = webProject is { IsLoaded: true, IsEmpty: false };
            // Falls back to false when ActionsController is null, as in design mode.
            bool hasArticleID = ActionsController?.HasInlineEditingContextMenuArticleID ?? false;

            if (command == AppCommandTypes.Copy)
            {
                isEnabled = projectLoaded && hasArticleID;
                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.Cut)
            {
                isEnabled = projectLoaded && hasArticleID;
                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.Paste)
            {
                isEnabled = projectLoaded && ProducerClipboard.IsArticleOnClipboard;
                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.Delete)
            {
                isEnabled = projectLoaded && hasArticleID;
                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.InsertNewArticle)
            {
                isEnabled = projectLoaded;
                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.MoveDown)
            {
                isEnabled = projectLoaded && hasArticleID;
                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.MoveUp)
            {
                isEnabled = projectLoaded && hasArticleID;
                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.SetActiveInactive)
            {
                isEnabled = projectLoaded && hasArticleID;
                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.Properties)
            {
                isEnabled = projectLoaded && hasArticleID;
                return UICommandResultInformation.WasProcessed;
            }

            return UICommandResultInformation.ContinueRouting;
        }

        /// <summary>
        /// Only ShowHtmlSource is handled. It reports WasProcessed even when the browser is hidden
        /// or not initialized, so routing stops here without showing the source.
        /// </summary>
        UICommandResultInformation IUICommandRoutingTarget.ExecuteCommand(UICommand command, UICommandArgs args)
        {
            if (command == AppCommandTypes.ShowHtmlSource)
            {
                if (Visible && Browser != null && _isBrowserInitialized)
                {
                    WebView2Helper.ViewSource(Browser);
                }
                return UICommandResultInformation.WasProcessed;
            }

            return UICommandResultInformation.ContinueRouting;
        }

        /// <summary>
        /// The browser is the control whose focus and state the routing engine observes for this
        /// target.
        /// </summary>
        Control IUICommandRoutingTarget.ObservableControl => Browser;

        bool IUICommandRoutingTarget.IsCommandRoutingActive => true;

        void IElementInMainWindowTab.NotifyAfterTabSwitchedToMe()
        {
        }

        /// <summary>
        /// The explicit interface member forwards to the base class's PerformUpdateUI.
        /// </summary>
        void IUICommandRoutingTarget.PerformUpdateUI(object userState)
        {
            base.PerformUpdateUI(userState);
        }

        /// <summary>
        /// Lets the browser control request a UI update of this control, for example after its own
        /// state changed.
        /// </summary>
        private void OnBrowserNeedUpdateUI(object sender, EventArgs e)
        {
            PerformUpdateUI(null);
        }

        /// <summary>
        /// When the browser is ready, logs the call and runs the named script function
        /// fire-and-forget through WebView2Helper. Otherwise the call is appended to
        /// _preInitMethodCalls and logged as deferred. Example: NotifyTogglePalette before the
        /// first page load queues ("notifyFromHost", ["togglePalette", "{}"]), which
        /// OnDomContentLoaded later replays.
        /// </summary>
        public void SafeInvokeScript(string methodName, params object[] parameters)
        {
            if (canInvokeScriptRightNow())
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("[SIS] -----");
                sb.AppendLine($"[SIS] Safe invoking browser script method '{methodName}' with parameters:");
                sb.AppendLine(Logger.IndentText(
                    (parameters.None()) ? "[SIS] (null)" : "[SIS] " + JsonConvert.SerializeObject(parameters, Formatting.Indented),
                    "    "));

                sb.AppendLine("[SIS] -----");
                LogAndTraceHelper.LogInfo(sb.ToString());

                if (Browser != null)
                {
                    // Calls from background threads, such as thread-pool threads, are posted to
                    // the UI thread without waiting. Calls on any other thread start the script
                    // call directly.
                    if (Thread.CurrentThread.IsBackground)
                    {
                        FormHelper.InvokeNonBlockingOnUiThread(this, delegate { AsyncHelper.RunSyncFireAndForgetSimple(() => WebView2Helper.ExecuteScriptFunctionAsync(Browser, methodName, parameters)); });
                    }
                    else
                    {
                        AsyncHelper.RunSyncFireAndForgetSimple(() => WebView2Helper.ExecuteScriptFunctionAsync(Browser, methodName, parameters));
                    }
                }
            }
            else
            {
                // A null Browser also lands here, because canInvokeScriptRightNow requires a
                // browser.
                _preInitMethodCalls.Add(new Tuple<string, object[]>(methodName, parameters));

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("[SIS] -----");
                sb.AppendLine(
                    $"[SIS] NOT safe invoking browser script method, because browser not yet initialized or cannot execute. Collecting for later. Script method '{methodName}' with parameters:");
                sb.AppendLine(Logger.IndentText(
                    (parameters.None()) ? "[SIS] (null)" : "[SIS] " + JsonConvert.SerializeObject(parameters, Formatting.Indented),
                    "    "));

                sb.AppendLine("[SIS] -----");
                LogAndTraceHelper.LogInfo(sb.ToString());
            }
        }

        /// <summary>
        /// All five conditions must hold. DidLoad is false from each doLoad until the next
        /// DOMContentLoaded, so calls made during any navigation are queued. The Source check and
        /// _aboutBlankPending together keep calls away from a cleared browser.
        /// </summary>
        private bool canInvokeScriptRightNow()
        {
            return _isBrowserInitialized && !_aboutBlankPending && Browser != null && Browser.Source.ToString() != "about:blank" && DidLoad;
        }

        /// <summary>
        /// Sends the JSON {"from": …} to the page's notifyFromHost under "refreshPalettes".
        /// </summary>
        public void NotifyRefreshPalettes(string from)
        {
            NotifyInlineEditingScript(
                "refreshPalettes",
                JsonConvert.SerializeObject(
                    new
                    {
                        from
                    }));
        }

        /// <summary>
        /// A null context is serialized as a JSON null.
        /// </summary>
        public void NotifyReRunSeoCheck(string context = null)
        {
            NotifyInlineEditingScript(
                "rerunSeoCheck",
                JsonConvert.SerializeObject(new
                {
                    context
                }));
        }

        /// <summary>
        /// Sends context and data together as one JSON object, serialized by Json.NET.
        /// </summary>
        public void NotifyRunSeoCheck(string context, object data)
        {
            NotifyInlineEditingScript(
                "runSeoCheck",
                JsonConvert.SerializeObject(new
                {
                    context,
                    data
                }));
        }

        /// <summary>
        /// Builds the full preview URL of the selected page and hands it to the page script with
        /// reason "ProjectLoaded".
        /// </summary>
        public void NotifyProjectLoaded(int selectedPageId)
        {
            string url = PreviewUrlGenerator.MakeFullPreviewUrlHighLevel(selectedPageId);
            NotifyInlineEditingScript(
                "projectLoaded",
                JsonConvert.SerializeObject(
                    new
                    {
                        url, reason = "ProjectLoaded"
                    }));
        }

        /// <summary>
        /// The anonymous object without members serializes to "{}".
        /// </summary>
        public void NotifyTogglePalette()
        {
            NotifyInlineEditingScript(
                "togglePalette",
                JsonConvert.SerializeObject(new
                {
                }));
        }

        /// <summary>
        /// Every host notification funnels through the single script function notifyFromHost. It
        /// gets two arguments: the method name and the already serialized JSON as a string, which
        /// the page side must parse.
        /// </summary>
        public void NotifyInlineEditingScript(string methodName, string jsonParameter)
        {
            LogAndTraceHelper.LogInfo("-----");
            LogAndTraceHelper.LogInfo(
                "About to notify Chromium with method „" + methodName + "“ and JSON:");
            LogAndTraceHelper.LogInfo(Logger.IndentText(jsonParameter, "    "));
            LogAndTraceHelper.LogInfo("-----");

            SafeInvokeScript("notifyFromHost", methodName, jsonParameter);
        }

        /// <summary>
        /// Mirrors a navigation to a non-preview URL into the tree as an external link. It does
        /// nothing for navigations inside frames, any non-empty target frame name, about: and
        /// javascript: URLs, "nopreviewfollow" markers, known embed hosts, URLs with "page-id=" and
        /// URLs of the local preview server. Example: a top-level navigation to an outside site
        /// with no frame name and following enabled is passed to SelectExternalUrl.
        /// </summary>
        private void syncPageTreeToExternalUrl(Uri uri, string targetFrameName, bool isInsideFrame, bool hasParentFrame, string parentFrameName)
        {
            LogAndTraceHelper.LogInfo((string)$"Syncing page tree to external URL '{uri}'.");

            if (uri.ToString() == "about:blank")
            {
                LogAndTraceHelper.LogInfo((string)$"NOT Syncing page tree to external URL '{uri}'.");
                return;
            }

            if (targetFrameName == null)
            {
                targetFrameName = string.Empty;
            }

            if (parentFrameName == null)
            {
                parentFrameName = string.Empty;
            }

            string urlLowerCase = uri.ToString().ToLowerInvariant();
            string t = targetFrameName.ToLowerInvariant().Trim();

            // t.Length > 0 alone rules out any named target frame, so the "nopreviewfollow" check
            // on the frame name never changes the outcome.
            bool noFollow = isInsideFrame || urlLowerCase.StartsWith("about:blank") || urlLowerCase.StartsWith("javascript:") || urlLowerCase.IndexOf("nopreviewfollow", StringComparison.Ordinal) >= 0 || t.IndexOf("nopreviewfollow", StringComparison.Ordinal) >= 0 ||
                            containsNoFollowFragment(urlLowerCase) || t.Length > 0;

            if (_needFollowLinksIntoTree && !noFollow && !urlLowerCase.Contains("page-id=") && !isLocalHttpPreviewServerUrl(urlLowerCase))
            {
                // Recording the URL as the last preview path makes later ShowFile and file-path
                // comparisons treat it as the current content.
                _lastPreviewFilePath = urlLowerCase;
                MainForm form = (MainForm)(Form)(MainHost.Instance?.ApplicationContext?.MainForm);
                form?.PageTreeControl.TreeView.SelectExternalUrl(urlLowerCase);
            }
        }

        /// <summary>
        /// Returns true for URLs of well-known embedded players, comment widgets and social
        /// plugins, which load inside pages and must not move the tree. Null or empty input gives
        /// false.
        /// </summary>
        private static bool containsNoFollowFragment(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                url = url.ToLowerInvariant();
            }

            return !string.IsNullOrEmpty(url) && (url.Contains("facebook.com/plugins") || url.Contains("mediacdn.disqus.com") || url.Contains("disqus.com/embed") || url.Contains("youtube-nocookie.com/embed") ||
                                                  url.Contains("youtube.com/embed") || url.Contains("player.vimeo.com/video") || url.Contains("myvideo.de/embed") || url.Contains("gmodules.com/gadgets") || url.Contains("platform.twitter.com/widgets"));
        }

        /// <summary>
        /// Case-insensitive prefix test against the preview web server's base URL; empty input
        /// returns false before the server is consulted.
        /// </summary>
        private static bool isLocalHttpPreviewServerUrl(string urlLowerCase)
        {
            if (string.IsNullOrEmpty(urlLowerCase))
            {
                return false;
            }

            string base2 = MainHost.Instance?.PreviewWebServer.CoreBaseFullAbsoluteUrl;
            return urlLowerCase.StartsWithNoCase(base2);
        }

        /// <summary>
        /// Tries three ways, in order, to map a preview-server URL to a page and select it in the
        /// tree. First it reads a "page-id=" number, then it asks PageUrlLookup with the full URL,
        /// then it resolves a file path relative to the preview base folder through PageManager. It
        /// returns true only when SelectPage accepted one of these. URLs outside the preview
        /// server, "nopreviewfollow" markers, about: URLs and disabled following give false.
        /// </summary>
        private bool trySynchronizePageTreeToInternalUrl(Uri uri, string targetFrameName, PageSelectSource pageSelectSource)
        {
            LogAndTraceHelper.LogInfo((string)$"Trying to sync page tree to internal URL '{uri}'.");

            if (targetFrameName == null)
            {
                targetFrameName = string.Empty;
            }

            string url = uri.ToString();
            string urlLowerCase = url.ToLowerInvariant();

            if (!isLocalHttpPreviewServerUrl(urlLowerCase))
            {
                return false;
            }

            string frameLower = targetFrameName.ToLowerInvariant().Trim();
            bool noFollow = urlLowerCase.IndexOf("nopreviewfollow", StringComparison.Ordinal) >= 0 || frameLower.IndexOf("nopreviewfollow", StringComparison.Ordinal) >= 0;

            if (_needFollowLinksIntoTree && !noFollow && urlLowerCase.IndexOf("about:", StringComparison.Ordinal) != 0)
            {
                string anchorName;
                // Splits at the last '#'. Example: ".../a.html#top" gives anchor "top" and url
                // ".../a.html"; the anchor is passed to SelectPage.
                int anchorIndex = url.LastIndexOf('#');

                if (anchorIndex >= 0)
                {
                    anchorName = url.Substring(anchorIndex + 1, url.Length - (anchorIndex + 1));
                    url = url.Substring(0, anchorIndex);
                    url = url.Trim();
                }
                else
                {
                    anchorName = string.Empty;
                }

                string trimmedUrl = url;

                MainForm form = (MainForm)(Form)(MainHost.Instance?.ApplicationContext?.MainForm);

                if (trimmedUrl.Contains("page-id="))
                {
                    // Example: "...?page-id=42" yields 42. A zero or negative ID, or no main form,
                    // skips the selection and falls through to the file-path attempt.
                    Match m = Regex.Match(trimmedUrl, "page-id=([0-9]+)");

                    if (m.Success)
                    {
                        int pageID = ConvertHelper.ToInt32(ProducerStringHelper.GetEffectiveMatchGroups(m)[1].Value);

                        if (pageID > 0)
                        {
                            if (form != null)
                            {
                                if (form.PageTreeControl.TreeView.SelectPage(new PageSelectInformation { PageID = pageID, AnchorName = anchorName, Source = pageSelectSource }))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Uses the original URL, anchor included, because uri.ToString() is taken
                    // again here rather than the trimmed url.
                    int? pageID = form?.PageUrlLookup.GetPageIDForUrl(uri.ToString());

                    if (pageID.GetValueOrDefault() > 0)
                    {
                        if (form != null)
                        {
                            if (form.PageTreeControl.TreeView.SelectPage(new PageSelectInformation { PageID = pageID.GetValueOrDefault(), AnchorName = anchorName, Source = pageSelectSource }))
                            {
                                return true;
                            }
                        }
                    }
                }

                if (trimmedUrl.IndexOf("file://", StringComparison.Ordinal) == 0)
                {
                    trimmedUrl = ProducerPathHelper.ConvertFileUrlToFilePath(trimmedUrl);
                    trimmedUrl = PathHelper.UrlDecode(trimmedUrl);
                }

                // Skips the lookup when the path equals the last preview path, so the page already
                // shown is not selected again.
                string filePathLower = trimmedUrl?.ToLowerInvariant();

                if (!string.IsNullOrEmpty(filePathLower) && _lastPreviewFilePath != filePathLower)
                {
                    WebProject webProject = MainHost.Instance.Project;

                    if (webProject is { IsEmpty: false })
                    {
                        // Turns an absolute path into a page URL relative to the preview base
                        // folder. Example: base "c:\proj\out" and "c:\proj\out\sub\a.html" become
                        // "sub/a.html"; paths outside the base are looked up unchanged.
                        string baseFolderLower = webProject.CompletePaths("$(WebPreviewBaseFolder)").ToLowerInvariant();

                        if (filePathLower.IndexOf(baseFolderLower, StringComparison.Ordinal) == 0)
                        {
                            filePathLower = filePathLower.Substring(baseFolderLower.Length,
                                                                    filePathLower.Length - baseFolderLower.Length);
                            filePathLower = filePathLower.Trim(new[]
                                                               {
                                                                   '\\', '/'
                                                               });
                            filePathLower = filePathLower.Replace('\\', '/');
                        }

                        WebPage page = webProject.PageManager.GetPageByUrl(filePathLower);

                        if (!EmptyHelper.IsNullOrEmpty(page) && page != null)
                        {
                            if (form != null)
                            {
                                if (form.PageTreeControl.TreeView.SelectPage(new PageSelectInformation { PageID = page.ID, AnchorName = anchorName, Source = pageSelectSource }))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// checkBindDevTools runs on every call until the host form has a handle. Then the
        /// selection is stored and acted on: ProjectFolder shows the start page HTML and Page
        /// routes ShowPageInPreview with the page. None and ExternalLink do nothing. A null value
        /// matches no case label, so it reaches the default branch and throws.
        /// </summary>
        public void SetSelectionInfo(ExtendedPageTreeSelectionInformation value)
        {
            LogAndTraceHelper.LogInfo("");

            checkBindDevTools();

            _selectionInfo = value;

            switch (_selectionInfo?.SelectionMode)
            {
                case TreeSelectionMode.None:
                    break;
                case TreeSelectionMode.ExternalLink:
                    break;
                case TreeSelectionMode.ProjectFolder:
                    {
                        showHtmlCode(startPageHtmlCode);
                        break;
                    }
                case TreeSelectionMode.Page:
                    {
                        UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ShowPageInPreview, new UICommandArgs().SetValue("page", _selectionInfo.Page));
                        break;
                    }
                default:
                    throw new ZpMainException($"Unexpected selection mode „{_selectionInfo?.SelectionMode}“.");
            }
        }

        /// <summary>
        /// Attaches the Closing handler only once a live host form with a handle exists, so early
        /// calls before the form is shown simply retry later. On closing, the current DevTools
        /// visibility is persisted for OnIsBrowserInitializedChanged to restore.
        /// </summary>
        private void checkBindDevTools()
        {
            if (!_devToolsBound)
            {
                Form hostWindow = FindForm();

                if (hostWindow != null && hostWindow.IsHandleCreated && !hostWindow.IsDisposed)
                {
                    _devToolsBound = true; // Do it only once, because maybe the handler could not be unregistered, or only by using a strong reference (which does not hurt, because Chromium and its forms are destroyed at the end anyway).

                    hostWindow.Closing += (_, _) =>
                    {
                        bool state = DevToolsUIController.IsDeveloperToolsVisible(Browser);

                        PersistanceHelper.SaveValue($"devTools.visible.{MainFormDevToolsKey}", state);
                    };
                }
            }
        }

        /// <summary>
        /// Navigates to the inline-editing host page into which ActionsController later opens
        /// content URLs.
        /// </summary>
        public void LoadContentFrameUrl()
        {
            LogAndTraceHelper.LogInfo("[DOM&CO] 'LoadContentFrameUrl'-Aufruf.");

            string url = getContentFrameUrl();
            LogAndTraceHelper.LogInfo("[DOM&CO] Loading content frame URL '" + url + "' into inline editing.");

            doLoad(url);
        }

        /// <summary>
        /// Combines the preview server base, the inline-editing base path and
        /// "zp-internal-preview.html?skin=" plus the current skin's short name. A skin change
        /// therefore changes the URL, and isContentFrameUrlLoaded then reports it as not loaded.
        /// </summary>
        private static string getContentFrameUrl()
        {
            return ZspPathHelper.CombineVirtual(MainHost.Instance?.PreviewWebServer.CoreBaseFullAbsoluteUrl,
                                                PreviewWebServer.InlineEditingBaseUrl, "zp-internal-preview.html?skin=" + ProducerSkinManager.Instance.CurrentSkin?.InternalNameShort);
        }

        /// <summary>
        /// Compares the browser's current Source, minus trailing '#', case-insensitively with the
        /// expected content frame URL. The current URL is returned for logging.
        /// </summary>
        private bool isContentFrameUrlLoaded(out string currentUrl)
        {
            currentUrl = Browser?.Source?.ToString();

            return trimContentFrameUrl(currentUrl).EqualsNoCase(getContentFrameUrl());
        }

        /// <summary>
        /// Example: "…?skin=dark#" becomes "…?skin=dark". Null or empty becomes an empty string,
        /// which never matches the expected URL.
        /// </summary>
        private static string trimContentFrameUrl(string url)
        {
            return !string.IsNullOrEmpty(url) ? url.TrimEnd('#') : string.Empty;
        }

        /// <summary>
        /// Navigates the browser and resets the readiness flags so script calls queue until the
        /// next DOMContentLoaded. Before initialization it only assigns Source and leaves the
        /// navigation to the WebView2 control. _aboutBlankPending is set on every call, so loading
        /// any other URL clears a pending blank state.
        /// </summary>
        private void doLoad(string url)
        {
            LogAndTraceHelper.LogInfo("Do load of URL '" + url + "'.");
            _aboutBlankPending = (url == "about:blank");

            if (_aboutBlankPending)
                LogAndTraceHelper.LogInfo("About to load 'about:blank' (_aboutBlankPending = true).");
            if (_isBrowserInitialized)
            {
                IsDomReady = false;
                DidLoad = false;

                Browser?.CoreWebView2?.Navigate(url);
                // Any navigation on an initialized browser supersedes a stored pre-init target.
                _preInitNavigateTo = null;
            }
            else
            {
                if (Browser != null)
                {
                    Browser.Source = new Uri(url ?? string.Empty);
                }
            }
        }

        /// <summary>
        /// Replays the single navigation held back until initialization; clearing the field first
        /// keeps doLoad from replaying it again.
        /// </summary>
        private void checkHandlePreInitText()
        {
            if (_isBrowserInitialized)
            {
                if (!string.IsNullOrEmpty(_preInitNavigateTo))
                {
                    string url = _preInitNavigateTo;
                    _preInitNavigateTo = null;
                    doLoad(url);
                }
            }
        }

        /// <summary>
        /// Swaps in a new list before replaying, so calls that SafeInvokeScript queues again during
        /// the loop go to the new list instead of changing the one being enumerated.
        /// </summary>
        private void checkHandlePreInitSafeInvokeScripts()
        {
            if (canInvokeScriptRightNow())
            {
                if (_preInitMethodCalls.Any())
                {
                    List<Tuple<string, object[]>> work = _preInitMethodCalls;
                    _preInitMethodCalls = new List<Tuple<string, object[]>>();

                    foreach (Tuple<string, object[]> methodAndParameters in work)
                    {
                        SafeInvokeScript(methodAndParameters.Item1, methodAndParameters.Item2);
                    }
                }
            }
        }

        /// <summary>
        /// Works only while a page is selected. It loads the content frame when no project path has
        /// been recorded yet or the project's base folder changed. Example: switching from project
        /// A to project B records B's path and reloads the frame once. With no project open the
        /// recorded path is empty, so every call loads again.
        /// </summary>
        private void ensureContentFrameUrlLoaded()
        {
            if (_selectionInfo is { SelectionMode: TreeSelectionMode.Page })
            {
                string projectPath = MainHost.Instance.Project?.BaseFolderPath?.FullName ?? string.Empty;

                if (string.IsNullOrEmpty(_contentFrameLoadedForProjectPath) || (_contentFrameLoadedForProjectPath != null && !projectPath.EqualsNoCase(_contentFrameLoadedForProjectPath)))
                {
                    _contentFrameLoadedForProjectPath = projectPath;

                    LogAndTraceHelper.LogInfo("[DOM&CO] Ensuring Content Frame.");
                    LoadContentFrameUrl();
                }
            }
        }

        /// <summary>
        /// Runs only when the control is visible and ShowFile is not already running.
        /// PreviewUrlGenerator resolves the input into file path, HTTP URL and anchor. The preview
        /// navigates when the path differs from the last one, rendered is true, or the file's write
        /// time is newer than the recorded one. Example: the same path, rendered false and an
        /// unchanged write time cause no navigation. A null resolved path shows the "file not
        /// found" page instead.
        /// </summary>
        public void ShowFile(string previewFilePathInput, string previewHttpUrlInput, bool rendered, string anchorNameInput, bool needPhpInput)
        {
            LogAndTraceHelper.LogInfo((string)$"Entering 'ShowFile' with previewHttpUrl '{previewHttpUrlInput}', rendered '{rendered}'.");

            if (!_isDuringFillPage && Visible)
            {
                _isDuringFillPage = true;

                try
                {
                    string previewPath = previewFilePathInput;

                    var cmfr = PreviewUrlGenerator.CoreMakeFullUrl(previewFilePathInput, previewHttpUrlInput, anchorNameInput, needPhpInput);

                    string filePath = cmfr.PreviewFilePath;

                    if (cmfr.PreviewFilePath != null)
                    {
                        string filePathLower = cmfr.PreviewFilePath.ToLowerInvariant();
                        DateTime filePathDate = File.GetLastWriteTime(cmfr.PreviewFilePath);

                        // sameFile makes loadUrl let the running page script reload the URL
                        // instead of reopening it through the content frame.
                        bool sameFile = _lastPreviewFilePath != null && _lastPreviewFilePath == filePathLower;
                        bool doUpdatePreview = _lastPreviewFilePath != filePathLower || rendered || _previewFilePathDate < filePathDate;

                        _lastPreviewFilePath = filePathLower;
                        _lastPreviewHttpUrl = cmfr.PreviewHttpUrl;
                        _previewFilePathDate = filePathDate;

                        if (doUpdatePreview)
                        {
                            // Suppresses tree following for the navigation this method starts, so
                            // the preview does not reselect the tree item that triggered it.
                            _needFollowLinksIntoTree = false;

                            LogAndTraceHelper.LogInfo("Before navigate async to URL '" + cmfr.PreviewHttpUrl + "'.");

                            // The navigation runs on the UI thread because it touches the browser
                            // and may be reached from other threads.
                            FormHelper.InvokeOnUiThread(this, () =>
                            {
                                LogAndTraceHelper.LogInfo("Inside navigate async to URL '" + cmfr.PreviewHttpUrl + "'.");

                                ensureContentFrameUrlLoaded();
                                loadUrl(cmfr.PreviewHttpUrl, cmfr.AnchorName, sameFile);
                            });
                        }
                    }
                    else
                    {
                        LogAndTraceHelper.LogInfo((string)$"Zeige Vorschau-Fehlermeldung, weil initialer Vorschau-Dateipfad „{previewPath}“ → „{filePath}“ nicht vorhanden oder leer ist.");
                        string details = $"„{previewPath}“  →  „{filePath}“ →  '(null)'.";
                        showErrorMessagePage(Resources.Str_UIMain_TheFileWasNotFound, details);
                    }
                }
                finally
                {
                    _isDuringFillPage = false;
                }
            }
        }

        /// <summary>
        /// Reads the static first-load flag before possibly clearing it. When the file is the same
        /// or this is the first load in a new project, the URL, without its anchor, goes to the
        /// page script as "loadUrl", queued if the browser is not ready. Otherwise the content
        /// frame is loaded if needed, with the target remembered via SetContentUrlToOpen, and the
        /// anchored URL is opened by ActionsController.
        /// </summary>
        private void loadUrl(string url, string anchor, bool sameFile)
        {
            LogAndTraceHelper.LogInfo((string)$"Load URL '{url}', anchor = '{anchor}', sameFile = '{sameFile}'.");

            bool isFirstLoadUrlInNewProject = IsFirstLoadUrlInNewProject;

            if (canInvokeScriptRightNow())
            {
                IsFirstLoadUrlInNewProject = false;
            }

            if (sameFile || isFirstLoadUrlInNewProject)
            {
                NotifyInlineEditingScript(
                    "loadUrl",
                    JsonConvert.SerializeObject(
                        new
                        {
                            url
                        }));

                return;
            }

            string effectiveUrlForContentFrame = PreviewUrlGenerator.AppendAnchor(url, anchor);

            if (!isContentFrameUrlLoaded(out string loadedContentFrameUrl))
            {
                ActionsController?.SetContentUrlToOpen(effectiveUrlForContentFrame);

                LogAndTraceHelper.LogInfo((string)$"[DOM&CO] Loading Content Frame because not loaded (correctly or at all; current URL = '{loadedContentFrameUrl}', benötigte URL = '{getContentFrameUrl()}').");
                LoadContentFrameUrl();
            }

            ActionsController?.ExecuteCommandOpenContentUrl(effectiveUrlForContentFrame, changeContentUrlAfterLoaded: true);
        }

        /// <summary>
        /// Keys the generated page by the HTML's hash, so identical HTML shown twice does not
        /// reload. SetDocumentText hands the HTML to the preview web server and returns the URL to
        /// navigate to.
        /// </summary>
        private void showHtmlCode(string html)
        {
            string urlKey = $"internal://HtmlCode_{html.GetHashCode()}";

            if (_lastPreviewFilePath != urlKey)
            {
                _lastPreviewFilePath = urlKey;

                doLoad(MainHost.Instance.PreviewWebServer.SetDocumentText(this, html));
            }
        }

        /// <summary>
        /// Set false by doLoad and ResetStates and true by OnDomContentLoaded;
        /// canInvokeScriptRightNow requires it.
        /// </summary>
        public bool DidLoad { get; set; } = false;

        /// <summary>
        /// Reset by doLoad and ResetStates; its public setter lets other code mark the DOM as
        /// ready.
        /// </summary>
        public bool IsDomReady { get; set; } = false;

        /// <summary>
        /// The key depends only on the message, so the same message with different details does not
        /// reload the error page.
        /// </summary>
        private void showErrorMessagePage(string message, string details)
        {
            string urlKey = "internal://ErrorMessage_" + StringHelper.GenerateHash(message);

            if (_lastPreviewFilePath != urlKey)
            {
                _lastPreviewFilePath = urlKey;

                string html = getErrorMessageHtml(message, details);
                doLoad(MainHost.Instance.PreviewWebServer.SetDocumentText(this, html));
            }
        }

        /// <summary>
        /// Fills the page name, URL-encoded object ID and trace of the exception into the failure
        /// template. A null exception leaves its placeholder empty, and the remaining placeholders
        /// come from the current selection.
        /// </summary>
        private string getPagePreviewFailedHtml(WebPage page, Exception x)
        {
            string html = PreviewResources.PreviewPagePreviewFailed;
            html = html.Replace("{Page.Name}", page.Name);
            html = html.Replace("{Page.ObjectID}", ProducerPathHelper.UrlEncode(page.ObjectID));
            html = html.Replace("{Exception}", x == null ? string.Empty : Logger.MakeTraceMessage(x));

            return PlaceholderReplacer.ReplaceHtmlPlaceholders(_selectionInfo, html);
        }

        /// <summary>
        /// Message and details are inserted without HTML encoding, then the selection-based
        /// placeholders are replaced.
        /// </summary>
        private string getErrorMessageHtml(string message, string details)
        {
            string html = PreviewResources.PreviewHtmlErrorMessage;
            html = html.Replace("{Error.Message}", message);
            html = html.Replace("{Error.Details}", details);

            return PlaceholderReplacer.ReplaceHtmlPlaceholders(_selectionInfo, html);
        }

        public void CheckDoUpdatePreview(string anchorName, bool needPhp)
        {
            LogAndTraceHelper.LogInfo("Before async call of check do update preview '" + anchorName + "'.");

            FormHelper.InvokeOnUiThread(this, () =>
            {
                LogAndTraceHelper.LogInfo("Inside async call of check do update preview '" + anchorName + "'.");

                if (Visible)
                {
                    ensureContentFrameUrlLoaded();

                    if (_lastPreviewFilePath.StartsWithNoCase("internal://"))
                    {
                        SetSelectionInfo(_selectionInfo);
                    }
                    else
                    {
                        ShowFile(_lastPreviewFilePath, _lastPreviewHttpUrl ?? string.Empty, false, anchorName, needPhp);
                    }
                }
            });
        }

        /// <summary>
        /// Keyed per page ID, so a second failure of the same page does not replace the shown
        /// error, even when the exception differs.
        /// </summary>
        public void ShowRenderingError(WebPage page, Exception x)
        {
            string urlKey = $"internal://RenderingError_Page_{page.ID}";

            if (_lastPreviewFilePath != urlKey)
            {
                _lastPreviewFilePath = urlKey;

                string html = getPagePreviewFailedHtml(page, x);

                doLoad(MainHost.Instance.PreviewWebServer.SetDocumentText(this, html));
            }
        }

        /// <summary>
        /// Start page template with placeholders replaced from the current selection; rebuilt on
        /// each read.
        /// </summary>
        private string startPageHtmlCode => PlaceholderReplacer.ReplaceHtmlPlaceholders(_selectionInfo, PreviewResources.PreviewStartPage);

        /// <summary>
        /// Updates this control and then the main form, and only when the update controller allows
        /// an update now.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(base.UuiController))
            {
                base.DoUpdateUI(information);

                if (MainHost.Instance?.ApplicationContext?.MainForm != null)
                {
                    ((MainForm)(Form)MainHost.Instance.ApplicationContext.MainForm).DoUpdateUI(information);
                }
            }
        }

        /// <summary>
        /// Resetting before loading about:blank matters: doLoad sets _aboutBlankPending afterwards,
        /// so script calls queue until the blank page has loaded.
        /// </summary>
        public void Clear()
        {
            ResetStates();

            doLoad(@"about:blank");
        }

        /// <summary>
        /// Returns all preview tracking to its initial values and discards queued script calls. It
        /// leaves _isBrowserInitialized, _devToolsBound and the static first-load flag unchanged.
        /// </summary>
        private void ResetStates()
        {
            _needFollowLinksIntoTree = true;

            _isDuringFillPage = false;
            _lastPreviewFilePath = string.Empty;
            _lastPreviewHttpUrl = string.Empty;
            _selectionInfo = null;

            _previewFilePathDate = DateTime.MinValue;

            _aboutBlankPending = false;
            _preInitNavigateTo = null;
            _preInitMethodCalls = new List<Tuple<string, object[]>>();

            _contentFrameLoadedForProjectPath = null;

            IsDomReady = false;
            DidLoad = false;
        }

        /// <summary>
        /// Marks the browser initialized and starts the interceptor search. It restores the
        /// developer tools if they were open when the window last closed, then replays a held-back
        /// navigation.
        /// </summary>
        private void OnIsBrowserInitializedChanged()
        {
            _isBrowserInitialized = true; // it is only set to called for Initialized = true, not false.

            if (_multiThreadedMessageLoopEnabled)
            {
                // Polls every 10 ms for the browser's inner widget window below _browserHandle.
                // The loop ends once the interceptor is installed, and any exception silently ends
                // the task.
                Task.Run(() =>
                {
                    try
                    {
                        while (true)
                        {
                            if (ChromeWidgetHandleFinder.TryFindHandle(_browserHandle, out IntPtr viewHandle))
                            {
                                _messageInterceptor = new ChromeWidgetMessageInterceptor(Browser, viewHandle, (message) =>
                                {
                                    // When the intercepted message carries this code, ribbon menus
                                    // on the main form are closed on that form's UI thread, since
                                    // the message comes from the browser's own window.
                                    if (message.Msg == 0x0021)
                                    {
                                        MainForm form = MainHost.Instance.ApplicationContext?.MainForm as Form as MainForm;

                                        FormHelper.InvokeOnUiThread(form, () =>
                                        {
                                            form.CloseRibbonMenus();
                                        });
                                    }
                                });

                                break;
                            }

                            Thread.Sleep(10);
                        }
                    }
                    catch
                    {
                        //Ignore any errors in this background Task
                    }
                });
            }

            // The value saved by the Closing handler from checkBindDevTools decides whether
            // DevTools reopen.
            if (ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue($"devTools.visible.{MainFormDevToolsKey}")))
            {
                FormHelper.InvokeOnUiThread(this, () => { DevToolsUIController.ShowDeveloperTools(Browser); });
            }

            // Runs last so that the navigation starts with the initialized flag already set and
            // takes the CoreWebView2.Navigate path.
            checkHandlePreInitText();
        }

        /// <summary>
        /// Skips app:, chrome-devtools: and chrome-extension: URLs and does nothing while the
        /// control is hidden. In page mode it tries to select the matching page in the tree and
        /// otherwise syncs the URL as an external link, then re-enables tree following. The result
        /// is set inside the UI-thread callback, and true makes the navigation handlers cancel the
        /// navigation. Example: a preview-server URL with "page-id=7" whose page the tree selects
        /// yields true.
        /// </summary>
        public bool CheckOnStartNavigate(string url, string frame = null, bool isInsideFrame = false, bool hasParentFrame = false, string parentFrame = null)
        {
            LogAndTraceHelper.LogInfo("Check on start navigate with URL '" + url + "'.");

            bool result = false;

            if (Visible && !url.StartsWith("app:") && !url.StartsWith("chrome-devtools:") && !url.StartsWith("chrome-extension:"))
            {
                MainForm form = (MainForm)(Form)(MainHost.Instance?.ApplicationContext?.MainForm);

                LogAndTraceHelper.LogInfo("Before async on start navigate with URL '" + url + "'.");
                FormHelper.InvokeOnUiThread(form, () =>
                {
                    LogAndTraceHelper.LogInfo("Inside async on start navigate with URL '" + url + "'.");

                    if (_selectionInfo is { SelectionMode: TreeSelectionMode.Page })
                    {
                        if (trySynchronizePageTreeToInternalUrl(new Uri(url), frame, PageSelectSource.OnNavigatingHandler))
                        {
                            result = true;
                        }
                        else
                        {
                            syncPageTreeToExternalUrl(new Uri(url), frame, isInsideFrame, hasParentFrame, parentFrame);
                        }

                        _needFollowLinksIntoTree = true;
                    }
                });
            }

            return result;
        }

        /// <summary>
        /// Stores the browser window handle used by the interceptor search; a null sender gives
        /// IntPtr.Zero.
        /// </summary>
        private void OnBrowserHandleCreated(object sender, EventArgs e)
        {
            _browserHandle = ((CefPreviewWebBrowserControl)sender)?.Handle ?? IntPtr.Zero;
        }

        /// <summary>
        /// Only logs the failure reason, exit code and process description; no recovery is started
        /// here.
        /// </summary>
        private void OnLoadError(object? sender, CoreWebView2ProcessFailedEventArgs args)
        {
            LogCentral.SafeLogWarn($"[CEF] Browser load error: „{args.Reason}“ ({args.ExitCode}), process: „{args.ProcessDescription}“.");
        }

        /// <summary>
        /// StatusText is updated even while the application exits, but logging then stops. The
        /// ampersand handling first collapses "&amp;&amp;" to "&amp;", then doubles every "&amp;".
        /// Example: "a &amp; b &amp;&amp; c" becomes "a &amp;&amp; b &amp;&amp; c".
        /// </summary>
        private void OnBrowserStatusMessage(object? sender, object o)
        {
            StatusText = o.ToString();

            if (MainHost.Instance?.IsExiting == true)
                return;

            string logMessage = o.ToString();

            if (!string.IsNullOrEmpty(logMessage))
            {
                logMessage = logMessage.Replace("&&", "&");
                logMessage = logMessage.Replace("&", "&&");
            }

            LogAndTraceHelper.LogInfo($"Browser status message: '{logMessage}'.");
        }

        public string StatusText { get; private set; }
        internal CefPreviewActionsController ActionsController { get; }

        /// <summary>
        /// Completes a load cycle. It clears the blank-page pending flag once the browser really
        /// shows about:blank, hides the loading panel, clears the command protector, marks DidLoad
        /// and notifies ActionsController. It then replays queued script calls. DidLoad must be set
        /// before the replay because canInvokeScriptRightNow checks it.
        /// </summary>
        private void OnDomContentLoaded(object? sender, CoreWebView2DOMContentLoadedEventArgs args)
        {
            _domContentLoadedCount++;

            LogAndTraceHelper.LogInfo(
                $"[CEF] Loading state changed #{_domContentLoadedCount}. Navigation ID: „{args.NavigationId}“, current URL: '{Browser?.Source}', _aboutBlankPending = {_aboutBlankPending}.");

            if (_aboutBlankPending && Browser != null && Browser.Source.ToString() == "about:blank")
            {
                _aboutBlankPending = false;
            }

            HideLoadingPanel();

            _protector?.Clear();
            DidLoad = true;

            ActionsController?.NotifyDidLoad();

            checkHandlePreInitSafeInvokeScripts();
        }

        private void OnBrowserTitleChanged(object? sender, object o)
        {
            LogAndTraceHelper.LogInfo($"[CEF] Browser title changed: „{o}“.");
        }

        /// <summary>
        /// Subscribes to navigations of each newly created frame that is not already destroyed;
        /// IsDestroyed returns 0 for a live frame.
        /// </summary>
        private void OnFrameCreated(object? sender, CoreWebView2FrameCreatedEventArgs args)
        {
            if (args.Frame.IsDestroyed() == 0)
            {
                args.Frame.NavigationStarting += OnFrameNavigationStarting;
            }
        }

        /// <summary>
        /// App-command URLs from a frame are consumed and cancelled. Other frame navigations go
        /// through CheckOnStartNavigate marked as inside a frame, so they never become
        /// external-link selections, and they are cancelled when an internal page selection
        /// succeeds.
        /// </summary>
        private void OnFrameNavigationStarting(object? sender, CoreWebView2NavigationStartingEventArgs args)
        {
            LogAndTraceHelper.LogInfo("[CEF] Browser FRAME address changed: „" + args.Uri + "“.");
            var frame = (CoreWebView2Frame)sender;

            if (MainAppCommandCentral.CheckDoHandleAppCommand(args.Uri, webBrowser_AppCommand))
            {
                args.Cancel = true;
                return;
            }

            if (CheckOnStartNavigate(args.Uri, frame?.Name, true, true, null))
            {
                args.Cancel = true;
            }
        }

        /// <summary>
        /// Same flow as for frames, but for the top-level document with no frame name.
        /// </summary>
        private void OnNavigationStarting(object? sender, CoreWebView2NavigationStartingEventArgs args)
        {
            LogAndTraceHelper.LogInfo("[CEF] Browser address changed: „" + args.Uri + "“.");

            if (MainAppCommandCentral.CheckDoHandleAppCommand(args.Uri, webBrowser_AppCommand))
            {
                args.Cancel = true;
                return;
            }

            if (CheckOnStartNavigate(args.Uri))
            {
                args.Cancel = true;
            }
        }

        /// <summary>
        /// Marks the command handled up front and resets Handled only for unknown "Cmd" values. It
        /// ignores commands while the application exits or when the protector rejects them. Each
        /// case builds a new controller for this control; the async ones are started
        /// fire-and-forget. Edit commands with a "Context" other than the ones listed throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void webBrowser_AppCommand(AppCommandEventArgs e)
        {
            e.Handled = true;

            if (MainHost.Instance?.IsExiting == true)
                return;

            if (_protector?.CheckAllow(e) != true)
                return;

            string cmd = e.CommandParameters["Cmd"];

            switch (cmd)
            {
                // Both command names share one add operation with parameters parsed from the
                // command.
                case "AddArticle" or "AfterAreaAddArticle":
                    {
                        AsyncHelper.RunSyncFireAndForgetSimple(async Task () => { await new PreviewArticleAddController(this).AddArticle(PreviewArticleAddController.Parse(e.CommandParameters)); });
                        break;
                    }

                case "CutParagraph":
                    {
                        // Paragraph cut, paste and copy all parse their parameters with
                        // PreviewParagraphAddController.Parse.
                        new PreviewParagraphCutController(this).CutParagraph(PreviewParagraphAddController.Parse(e.CommandParameters));
                        break;
                    }

                case "PasteParagraph":
                    {
                        new PreviewParagraphPasteController(this).PasteParagraph(PreviewParagraphAddController.Parse(e.CommandParameters));
                        break;
                    }

                case "CutContainer":
                    {
                        new PreviewContainerCutController(this).CutContainer(PreviewContainerAddController.Parse(e.CommandParameters));
                        break;
                    }

                case "PasteContainer":
                    {
                        new PreviewContainerPasteController(this).PasteContainer(PreviewContainerAddController.Parse(e.CommandParameters));
                        break;
                    }

                case "CutArticle":
                    {
                        // ID-based commands read the "ID" parameter and convert it with
                        // ConvertHelper.ToInt32.
                        int id = ConvertHelper.ToInt32(e.CommandParameters["ID"]);
                        new PreviewArticleCutController(this).CutArticle(id);
                        break;
                    }

                case "DeleteArticle":
                    {
                        int id = ConvertHelper.ToInt32(e.CommandParameters["ID"]);
                        new PreviewArticleDeleteController(this).DeleteArticle(id);
                        break;
                    }

                case "DeleteParagraph":
                    {
                        int id = ConvertHelper.ToInt32(e.CommandParameters["ID"]);
                        new PreviewParagraphDeleteController(this).DeleteParagraph(id);
                        break;
                    }

                case "DeleteParagraphColumn":
                    {
                        int id = ConvertHelper.ToInt32(e.CommandParameters["ID"]);
                        new PreviewParagraphColumnDeleteController(this).DeleteParagraphColumn(id);
                        break;
                    }

                case "DeleteContainer":
                    {
                        int id = ConvertHelper.ToInt32(e.CommandParameters["ID"]);
                        new PreviewContainerDeleteController(this).DeleteContainer(id);
                        break;
                    }

                case "CopyArticle":
                    {
                        int id = ConvertHelper.ToInt32(e.CommandParameters["ID"]);
                        new PreviewArticleCopyController(this).CopyArticle(id);
                        break;
                    }

                case "CopyParagraph":
                    {
                        new PreviewParagraphCopyController(this).CopyParagraph(PreviewParagraphAddController.Parse(e.CommandParameters));
                        break;
                    }

                case "CopyContainer":
                    {
                        new PreviewContainerCopyController(this).CopyContainer(PreviewContainerAddController.Parse(e.CommandParameters));
                        break;
                    }

                case "ShowSymlinkOriginal":
                    {
                        new PreviewSymlinkGotoController(this).GotoSymlinkOriginal(PreviewSymlinkGotoController.Parse(e.CommandParameters));
                        break;
                    }

                case "ShowSymlinks":
                    {
                        new PreviewSymlinkShowController(this).ShowSymlinks(PreviewSymlinkShowController.Parse(e.CommandParameters));
                        break;
                    }

                case "ToggleArticleActiveState":
                    {
                        int id = ConvertHelper.ToInt32(e.CommandParameters["ID"]);
                        new PreviewArticleActivateController(this).ToggleArticleActiveState(id);
                        break;
                    }

                case "EditParagraphColumn":
                    {
                        int id = ConvertHelper.ToInt32(e.CommandParameters["ID"]);

                        // Only the "article" context is accepted for editing paragraph columns.
                        switch (e.CommandParameters["Context"])
                        {
                            case "article":
                                {
                                    new PreviewParagraphColumnEditController(this).EditParagraphColumnForArticle(id);
                                    break;
                                }

                            default:
                                {
                                    throw new ArgumentOutOfRangeException();
                                }
                        }

                        break;
                    }

                case "EditParagraph":
                    {
                        int id = ConvertHelper.ToInt32(e.CommandParameters["ID"]);

                        switch (e.CommandParameters["Context"])
                        {
                            case "article":
                                {
                                    new PreviewParagraphEditController(this).EditParagraphForArticle(id);
                                    break;
                                }

                            default:
                                {
                                    throw new ArgumentOutOfRangeException();
                                }
                        }

                        break;
                    }

                case "EditContainer":
                    {
                        int articleID = ConvertHelper.ToInt32(e.CommandParameters["ID"]);

                        switch (e.CommandParameters["Context"])
                        {
                            case "article":
                                {
                                    AsyncHelper.RunSyncFireAndForgetSimple(async Task () => { await new PreviewContainerEditController(this).EditContainerForArticle(articleID); });
                                    break;
                                }

                            default:
                                {
                                    throw new ArgumentOutOfRangeException();
                                }
                        }

                        break;
                    }

                case "EditPageValues":
                    {
                        // The meaning of "ID" depends on the context: an article ID for "article",
                        // a page ID for "page".
                        switch (e.CommandParameters["Context"])
                        {
                            case "article":
                                {
                                    int articleID = ConvertHelper.ToInt32(e.CommandParameters["ID"]);
                                    AsyncHelper.RunSyncFireAndForgetSimple(async Task () => { await new PreviewPageEditController(this).EditPageValuesForArticle(articleID); });
                                    break;
                                }

                            case "page":
                                {
                                    int pageID = ConvertHelper.ToInt32(e.CommandParameters["ID"]);
                                    AsyncHelper.RunSyncFireAndForgetSimple(async Task () => { await new PreviewPageEditController(this).EditPageValuesForPage(pageID); });
                                    break;
                                }

                            default:
                                {
                                    throw new ArgumentOutOfRangeException();
                                }
                        }

                        break;
                    }

                case "PasteArticle":
                    {
                        new PreviewArticlePasteController(this).PasteArticle(PreviewArticleAddController.Parse(e.CommandParameters));
                        break;
                    }

                case "EditPageTitle":
                    {
                        int pageID = ConvertHelper.ToInt32(e.CommandParameters["ID"]);
                        ActionsController?.ExecuteCommandEditPageTitle(pageID);
                        break;
                    }

                case "EditWebProjectTitle":
                    {
                        new EditProjectController(this).EditWebProjectTitle();
                        break;
                    }

                case "EditWebProjectLogoImage":
                    {
                        // Sonderbehandlung dies und folgendes: wird von HTML-Vorlage noch verwendet.
                        ActionsController?.ExecuteCommandEditWebProjectLayoutLogoImage("logo");
                        break;
                    }

                case "EditWebProjectLayoutLogoImage":
                    {
                        string imageUniqueID = e.CommandParameters["UniqueID"];
                        ActionsController?.ExecuteCommandEditWebProjectLayoutLogoImage(imageUniqueID);
                        break;
                    }

                case "EditAttribute":
                    {
                        string attributeName = e.CommandParameters["Name"];
                        int pageID = ConvertHelper.ToInt32(e.CommandParameters["PageID"]);
                        // A missing attribute name is passed as an empty string.
                        ActionsController?.ExecuteCommandEditAttribute(attributeName ?? string.Empty, pageID);
                        break;
                    }

                case "EditArticle":
                    {
                        int articleID = ConvertHelper.ToInt32(e.CommandParameters["ID"]);
                        // The element ID is read as a 64-bit value, unlike the 32-bit article ID.
                        long elementId = ConvertHelper.ToInt64(e.CommandParameters["elementId"]);
                        ActionsController?.ExecuteCommandEditArticle(articleID, elementId);

                        break;
                    }

                case "EditShopArticle":
                    {
                        int shopArticleID = ConvertHelper.ToInt32(e.CommandParameters["ID"]);
                        ActionsController?.ExecuteCommandEditShopArticle(shopArticleID);

                        break;
                    }

                case "EditSearchField":
                    {
                        new PreviewPageEditVariousController(this).EditSearchField();
                        break;
                    }

                case "EditBreadcrumb":
                    {
                        new PreviewPageEditVariousController(this).EditBreadCrumb();
                        break;
                    }

                case "EditExtraMenu":
                    {
                        new PreviewPageEditVariousController(this).EditExtraMenu();
                        break;
                    }

                case "EditFreewareLink":
                    {
                        new PreviewPageEditVariousController(this).EditFreewareLink();
                        break;
                    }

                // Resets the context-menu article ID to 0 before showing the page menu.
                // _wantContextMenu is true only around ShowPopup, so BeforePopup lets this popup
                // through.
                case "ContextMenuPage":
                    {
                        if (ActionsController != null)
                        {
                            ActionsController.InlineEditingContextMenuArticleID = 0;
                        }

                        // That is evil (using the mouse position), but works (don't know how to determine it exactly in a different way):

                        var location = Control.MousePosition;

                        _wantContextMenu = true;
                        pagePopupMenu.ShowPopup(location);
                        _wantContextMenu = false;

                        break;
                    }

                default:
                    {
                        // Unknown commands are left unhandled for other handlers.
                        e.Handled = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// With Ctrl held the whole WebView reloads. Otherwise the page script is asked via
        /// PreviewJavaScriptCaller to reopen the current Source with reason "Reload".
        /// </summary>
        private void buttonRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_isBrowserInitialized)
            {
                if (((ModifierKeys) & Keys.Control) == Keys.Control)
                {
                    Browser?.CoreWebView2.Reload();
                }
                else
                {
                    string url = Browser?.Source.ToString();

                    PreviewJavaScriptCaller.NotifyInlineEditingScript(
                        "openContentUrl",
                        JsonConvert.SerializeObject(
                            new
                            {
                                url,
                                reason = "Reload"
                            }));
                }
            }
        }

        /// <summary>
        /// Opens the properties action for the browser's current URL, or an empty string when no
        /// browser exists.
        /// </summary>
        private void buttonProperties_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_isBrowserInitialized)
            {
                string url = Browser?.Source.ToString() ?? string.Empty;
                ActionsController?.ExecuteCommandHtmlPageProperties(url);
            }
        }

        private void buttonViewSource_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_isBrowserInitialized)
            {
                WebView2Helper.ViewSource(Browser);
            }
        }

        /// <summary>
        /// Does nothing until the browser has initialized.
        /// </summary>
        public void ShowDevTools()
        {
            if (_isBrowserInitialized)
            {
                DevToolsUIController.ShowDeveloperTools(Browser);
            }
        }

        /// <summary>
        /// Forwards the selection request only after initialization; waitForDomReadyNotify is
        /// passed through to ActionsController unchanged.
        /// </summary>
        internal void SelectElementByID(SelectInfo selectInfo, bool waitForDomReadyNotify)
        {
            if (_isBrowserInitialized)
            {
                ActionsController?.ExecuteCommandSelectElement(selectInfo, waitForDomReadyNotify);
            }
        }

        /// <summary>
        /// For popups not requested through ContextMenuPage, the menu is cancelled while the main
        /// form's UIContextChangePreventer forbids context changes. The flag is cleared at the end
        /// in every case.
        /// </summary>
        private void pagePopupMenu_BeforePopup(object sender, CancelEventArgs e)
        {
            if (!_wantContextMenu)
            {
                // Sonderbehandlung, weil die Vorschau sowohl ihr eigenes Kontextmenü
                // angezeigt bekommt (wegen der Inline-Bearbeitungscontroller mit eigener Logik)
                // als auch das Cef-Eigenkontextmenü, das wir zwingen, per AppCommand die inline
                // bearbeitungscontroller aufzurufen.

                // Bei Datei-Speichern würde eben dieses Kontextmenü vorne (ungewünschterweise) angezeigt,
                // wenn man am Mausende daherfährt, denn das Cef-Kontextmenü ist kurz vor der Einzelvorschau
                // fertig vom Controller ausgewertet worden, und wir wurden damit kurz vom Hauptfenster benachrichtßgt.

                // Daher diese Abkürzung der Program-Tree-Kontextmenü-Architektur:
                if (MainHost.Instance?.ApplicationContext?.MainForm as Form is MainForm form)
                {
                    UIContextChangePreventer urp = form.UIContextChangePreventer;

                    if (urp is { ChangeAllowed: false })
                    {
                        e.Cancel = true;
                    }
                }
            }

            _wantContextMenu = false;
        }

        /// <summary>
        /// Releases the designer components; the browser is a child control and is not disposed
        /// separately here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the loading panel with its label, the bar manager with three bar
        /// buttons, and the page popup menu that links those buttons. The browser is added by the
        /// constructor afterwards, not here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            firstTimeLoadingPanel = new Panel();
            label4 = new MyLabelControl();
            barManager = new MyBarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            buttonRefresh = new DevExpress.XtraBars.BarButtonItem();
            buttonProperties = new DevExpress.XtraBars.BarButtonItem();
            buttonViewSource = new DevExpress.XtraBars.BarButtonItem();
            pagePopupMenu = new MyPopupMenu(components);
            firstTimeLoadingPanel.SuspendLayout();
            ((ISupportInitialize)barManager).BeginInit();
            ((ISupportInitialize)pagePopupMenu).BeginInit();
            SuspendLayout();
            // 
            // firstTimeLoadingPanel
            // 
            firstTimeLoadingPanel.Anchor = AnchorStyles.None;
            firstTimeLoadingPanel.BackColor = Color.White;
            firstTimeLoadingPanel.Controls.Add(label4);
            firstTimeLoadingPanel.Location = new Point(76, 51);
            firstTimeLoadingPanel.Name = "firstTimeLoadingPanel";
            firstTimeLoadingPanel.Padding = new Padding(9);
            firstTimeLoadingPanel.Size = new Size(200, 100);
            firstTimeLoadingPanel.TabIndex = 6;
            // 
            // label4
            // 
            label4.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            label4.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            label4.Appearance.Options.UseFont = true;
            label4.Appearance.Options.UseForeColor = true;
            label4.Appearance.Options.UseTextOptions = true;
            label4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            label4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            label4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            label4.Dock = DockStyle.Fill;
            label4.IsGrayed = false;
            label4.Location = new Point(9, 9);
            label4.Name = "label4";
            label4.Size = new Size(182, 82);
            label4.TabIndex = 2;
            label4.Text = "Wird geladen…";
            // 
            // barManager
            // 
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { buttonRefresh, buttonProperties, buttonViewSource });
            barManager.MaxItemId = 36;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Manager = barManager;
            barDockControlTop.Size = new Size(362, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 204);
            barDockControlBottom.Manager = barManager;
            barDockControlBottom.Size = new Size(362, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Manager = barManager;
            barDockControlLeft.Size = new Size(0, 204);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(362, 0);
            barDockControlRight.Manager = barManager;
            barDockControlRight.Size = new Size(0, 204);
            // 
            // buttonRefresh
            // 
            buttonRefresh.Caption = "Aktualisieren";
            buttonRefresh.Id = 32;
            buttonRefresh.Name = "buttonRefresh";
            buttonRefresh.ItemClick += buttonRefresh_ItemClick;
            // 
            // buttonProperties
            // 
            buttonProperties.Caption = "URL";
            buttonProperties.Id = 33;
            buttonProperties.Name = "buttonProperties";
            buttonProperties.ItemClick += buttonProperties_ItemClick;
            // 
            // buttonViewSource
            // 
            buttonViewSource.Caption = "Quelltext";
            buttonViewSource.Id = 34;
            buttonViewSource.Name = "buttonViewSource";
            buttonViewSource.ItemClick += buttonViewSource_ItemClick;
            // 
            // pagePopupMenu
            // 
            pagePopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
            {
                new DevExpress.XtraBars.LinkPersistInfo(buttonRefresh),
                new DevExpress.XtraBars.LinkPersistInfo(buttonProperties),
                new DevExpress.XtraBars.LinkPersistInfo(buttonViewSource, true)
            });
            pagePopupMenu.Manager = barManager;
            pagePopupMenu.Name = "pagePopupMenu";
            pagePopupMenu.BeforePopup += pagePopupMenu_BeforePopup;
            // 
            // PreviewInlineEditingCefUserControl
            // 
            Appearance.BackColor = Color.FromArgb(250, 250, 250);
            Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(8F, 19F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(firstTimeLoadingPanel);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "PreviewInlineEditingCefUserControl";
            Size = new Size(362, 204);
            firstTimeLoadingPanel.ResumeLayout(false);
            ((ISupportInitialize)barManager).EndInit();
            ((ISupportInitialize)pagePopupMenu).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
