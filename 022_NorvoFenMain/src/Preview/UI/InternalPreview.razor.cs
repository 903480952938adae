/*
 * Runs the preview panel as a Blazor component. Depending on state shared in
 * Context.PagesAndPreview, it renders an error panel, an iframe showing the selected page, or a
 * project-folder info panel. It also relays messages in both directions between C# and the script
 * embedded in its markup. Messages from the inner iframe reach OnMessageFromJavaScriptAsync and
 * are forwarded on the idle queue to Context.Communication. Outgoing messages go through
 * PostMessageToInnerIFrame. Web API notifications bound at initialization are dispatched by
 * message name, and each branch runs its handler later on the idle queue. The component joins
 * command routing at initialization, and disposal undoes that, releases the JS reference and drops
 * the shared preview helper.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.Main.Pages.UI;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.InlineEditing;
using NorvoFen.Main.WebTree.UI;

namespace NorvoFen.Main.Preview.UI;

/// <summary>
/// Every update-UI entry point of both IUICommandRoutingTarget and IUpdateUI ends in
/// queueUpdateUiRefresh. Command checks and command execution never handle anything here; they
/// always return ContinueRouting.
/// </summary>
public class InternalPreview : MainComponentRootPanelsBase, IUICommandRoutingTarget, IDisposable, IAsyncDisposable, IUpdateUI
{
    /// <summary>
    /// Used by addConsoleLogCall and interpolated as {{LogPrefix}} into the $$ raw script, so the
    /// C# log lines and the browser console lines carry the same prefix. Because the string uses
    /// $$, single braces in the script stay literal JavaScript.
    /// </summary>
    private const string LogPrefix = "[👷🏻\u200d InternalPreview.razor]";

    [Inject]
    private MainFormContext Context { get; set; } = null!;

    /// <summary>
    /// Created in OnInitializedAsync, which runs before the first render, so it is non-null when
    /// OnAfterRenderAsync hands it to the script. doDispose releases it and sets it back to null.
    /// </summary>
    private Microsoft.JSInterop.DotNetObjectReference<InternalPreview>? _dotNetObjectRef { get; set; } = null;

    /// <summary>
    /// Captured by BuildRenderTree only while the project-folder branch is rendered; until then it
    /// is null and SetPageSelectionInfo skips the SetVisible call.
    /// </summary>
    private ProjectFolderInfoPanel? projectFolderInfoPanel;
    /// <summary>
    /// Captured only while the error branch is rendered.
    /// </summary>
    private PreviewErrorInfoPanel? renderingErrorInfoPanel;

    public PreviewWebViewHelper PreviewHelper
    {
        get
        {
            var context = Context.PagesAndPreview;
            // Created lazily and stored on the shared context, so later reads reuse the same
            // helper. Other members use Context.PagesAndPreview.PreviewHelper?. directly, and
            // those calls do nothing until something has read this property.
            return context.PreviewHelper ?? (context.PreviewHelper = new PreviewWebViewHelper(this, Context));
        }
    }

    /// <summary>
    /// Raised with the loaded URL after an InnerIFrameDOMContentLoaded notification, before
    /// InnerIFrameLoaded2 and before any pending inline-editing selection is posted.
    /// </summary>
    [Parameter]
    public EventCallback<string> InnerIFrameLoaded { get; set; }

    /// <summary>
    /// Raised by SetPageSelectionInfo and by every coalesced UI refresh.
    /// </summary>
    [Parameter]
    public EventCallback<EventArgs> NotifySelectionInformationChanged { get; set; }

    [Parameter]
    public EventCallback<string> InnerIFrameLoaded2 { get; set; }

    /// <summary>
    /// Receives every Web API notification whose name is neither InnerIFrameDOMContentLoaded nor
    /// SetFocusToIFrame.
    /// </summary>
    [Parameter]
    public EventCallback<BlazorWebApiCallNotificationReceivedEventArgs> BlazorWebApiCallNotificationReceived { get; set; }

    /// <summary>
    /// Controls whether BuildRenderTree emits the iframe. A null context, a null selection, or a
    /// selection mode other than Page all yield false.
    /// </summary>
    private bool wantShowPreviewIFrame
    {
        get
        {
            // If PreviewHasError then wantShowPreviewIFrame = false;

            var pagesAndPreview = Context.PagesAndPreview;
            if (pagesAndPreview is not null && pagesAndPreview.PreviewHasError is false)
            {
                var treeSelectionInformation = pagesAndPreview.TreeSelectionInformation;
                if (treeSelectionInformation is not null)
                {
                    return treeSelectionInformation.SelectionMode == TreeSelectionMode.Page;
                }
            }

            return false;
        }
    }


    // Von JavaScript aufgerufene Methode, um mit Blazor zu interagieren
    // Siehe auch: https://learn.microsoft.com/en-us/aspnet/core/blazor/javascript-interoperability/call-dotnet-from-javascript#invoke-an-instance-net-method
    [JSInvokable]
    public async Task OnMessageFromJavaScriptAsync(string message, string jsonParameters)
    {
        LogAndTraceHelper.LogInfo($@"Nachricht von JavaScript an Blazor: '{message}'.");

        // The handler is queued rather than awaited, so the script's invokeMethodAsync call
        // resolves as soon as the message is queued. The script receives no value and takes its
        // null-response branch. Handlers then run in the idle queue's order, not in the caller's
        // order.
        MainHost.Instance.IdleQueueProcessor.AddAsync(
            $"Nachricht von JavaScript an Blazor: '{message}'.",
            async Task () =>
            {
                await Context.Communication.OnMessageFromJavaScript.InvokeAsync(
                    new MessageFromJavaScriptModel
                    {
                        Message = message,
                        JsonParameters = jsonParameters
                    }
                );
            }
        );

        // Only completes the async method; the actual forwarding happens later on the idle queue.
        await Task.CompletedTask;
    }

    public async Task PostMessageToInnerIFrame(string message, object data)
    {
        // A string is passed through unchanged, so callers can hand over JSON they have already
        // serialized. Any other value is serialized as indented JSON. The script then wraps the
        // value again, so for NotifyMadeVisible(3) the frame receives
        // {"message":"madeVisible","data":"{\n  \"count\": 3\n}"}, with data as a JSON string
        // inside the JSON.
        string jsonString = data is string s ? s : JsonConvert.SerializeObject(data, Formatting.Indented);

        LogAndTraceHelper.LogInfo($@"-----
About to notify '{message}' from Blazor for inner IFrame with JSON:
{Zeta.VoyagerLibrary.Core.Logging.Logger.IndentText(jsonString, "    ")}
-----");

        // If no zp-iframe element exists yet, the script keeps the message in queuedIFrameMessages
        // and sends it before the next post or on the frame's onload.
        await JSRuntime.InvokeVoidAsync("postMessageToInnerIFrame", message, jsonString);
    }


    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        // Must exist before the first render, because OnAfterRenderAsync registers it with the
        // script at that point.
        _dotNetObjectRef = Microsoft.JSInterop.DotNetObjectReference.Create(this);

        // Adds this component to the routing engine's targets so that DoUpdateUI and
        // PerformUpdateUI calls reach queueUpdateUiRefresh.
        NorvoFen.Main.CommandRouting.Core.UICommandRoutingEngine.Current.AddTarget(this);

        // Routes notifications from the Web API controller to OnNotifyBlazorWebApiCall.
        Context.Communication.CheckBindNotifyBlazorWebApiCall(OnNotifyBlazorWebApiCall);
    }

    private Task OnNotifyBlazorWebApiCall(string message, object data, AlternativeNotifyInlineEditingScriptDelegate? alternativeNotifyToJSMethod = null)
    {
        // Matches the message name by exact, case-sensitive comparison. Every branch queues its
        // work and this method returns a completed task immediately, so the caller never waits for
        // the handlers.
        LogAndTraceHelper.LogInfo($"Received NotifyBlazorWebApiCall from Web API controller: '{message}'.");

        if (message == "InnerIFrameDOMContentLoaded")
        {
            MainHost.Instance.IdleQueueProcessor.AddAsync(
                $"Nachricht von Web-API-Controller an Blazor InternalPreview: '{message}",
                async Task () =>
                {
                    // Round-trips the payload through JSON to turn any runtime type into a string
                    // dictionary. A JSON null payload gives a null dictionary and therefore a null
                    // URL. A non-null payload must contain the key url, because the dictionary
                    // indexer throws when the key is missing.
                    string jsonString = JsonConvert.SerializeObject(data);

                    Dictionary<string, string>? dictPayloadData = JsonConvert.DeserializeObject<Dictionary<string, string>>(jsonString);
                    string? url = dictPayloadData?["url"];

                    // Stored before the events are raised so that handlers reading
                    // LastLoadedInnerIFrameUrl see the new value.
                    Context.PagesAndPreview.LastLoadedInnerIFrameUrl = url;

                    await InnerIFrameLoaded.InvokeAsync(url);
                    await InnerIFrameLoaded2.InvokeAsync(url);
                    // Posts a selection queued by SelectInInlineEditingAferLoadContent, and only
                    // now, because the new frame content has loaded.
                    await checkHandleNotifySelectElementIdInInlineEditing();
                }
            );
        }
        else if (message == "SetFocusToIFrame")
        {
            MainHost.Instance.IdleQueueProcessor.AddAsync(
                $"Nachricht von Web-API-Controller an Blazor InternalPreview: '{message}",
                async Task () =>
                {
                    // Focuses the iframe element and its content window. The script only logs when
                    // no zp-iframe element exists.
                    await JSRuntime.InvokeVoidAsync("setFocusToIFrame");
                }
            );
        }
        else
        {
            MainHost.Instance.IdleQueueProcessor.AddAsync(
                $"Nachricht von Web-API-Controller an Blazor InternalPreview: '{message}",
                async Task () =>
                {
                    string jsonString = JsonConvert.SerializeObject(data);

                    // Any other message becomes a generic notification, with the message used as
                    // CommandName and the payload converted to strings.
                    StringStringDictionary? dictPayloadData = JsonConvert.DeserializeObject<StringStringDictionary>(jsonString);

                    // A null payload gives null CommandParameters.
                    await BlazorWebApiCallNotificationReceived.InvokeAsync(new ()
                    {
                        CommandName = message,
                        CommandParameters = dictPayloadData
                    });
                }
            );
        }

        return Task.CompletedTask;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        // Both JS calls run once, on the first render only; a message the frame sends before
        // registration stays in the script's queuedMessages.
        if (firstRender is true)
        {
            // Set before registration so that the registration's own console output already
            // follows this flag.
            await JSRuntime.InvokeVoidAsync("setWantLogToConsole", NorvoFen.Main.UI.Base.JSRuntimeExtensions.WantLogToBrowserConsole);

            LogAndTraceHelper.LogInfo("About to register DotNet instance from Blazor to JavaScript.");
            // Registration also replays, in arrival order, every frame message the script queued
            // while no instance was registered.
            await JSRuntime.InvokeVoidAsync("norvoFenPreview.registerDotNetInstance", _dotNetObjectRef);
        }
    }

    /// <summary>
    /// Empties both script queues, the one for messages to the frame and the one for messages from
    /// it.
    /// </summary>
    private async Task clearLaters()
    {
        LogAndTraceHelper.LogInfo("About to clear later variables in JavaScript.");
        await JSRuntime.InvokeVoidAsync("clearLaters");
    }

    public async Task LoadInnerIFrameUrl(string url)
    {
        LogAndTraceHelper.LogInfo("Lade innere IFRAME-URL '" + url + "'.");

        // Runs before the new URL is set, so messages queued for or from the previous page are not
        // delivered to the new one.
        await clearLaters();

        // Does nothing if the helper has not been created yet.
        Context.PagesAndPreview.PreviewHelper?.NotifyInnerIFrameIsLoading();

        // Used only on this path; OpenInnerIFrameContentUrl passes its URL on without adding a
        // base URL.
        string newIFrameSourceUrl = PreviewWebViewHelper.CheckAddBaseUrl(url);

        await coreDoSetIFrameSourceUrl(newIFrameSourceUrl);
    }

    private async Task coreDoSetIFrameSourceUrl(string newIFrameSourceUrl)
    {
        // Runs on both load paths, so every URL set on the iframe carries the intended-load
        // marker.
        newIFrameSourceUrl = PreviewWebViewHelper.AppendIntendedPreviewLoadMarker(newIFrameSourceUrl);

        await JSRuntime.LogToBrowserConsoleLog($"[👷🏻\u200d InternalPreview.razor.cs] {nameof(coreDoSetIFrameSourceUrl)}: '{newIFrameSourceUrl}' [1].");

        _iframeSourceUrl = newIFrameSourceUrl;
        // changeIFrameUrl also focuses the frame. It only logs, without changing anything, when no
        // zp-iframe element is rendered, for example while the error or project-folder branch is
        // shown.
        await JSRuntime.InvokeVoidAsync("changeIFrameUrl", newIFrameSourceUrl);
    }

    private string? _iframeSourceUrl;

    /// <summary>
    /// Works in a fixed order: store the selection, clear the error flag, raise the event, run the
    /// mode-specific step, then re-render. Clearing the error first lets the next render choose the
    /// iframe or the project-folder panel. The log shows -1 for a missing page or folder ID.
    /// </summary>
    public async Task SetPageSelectionInfo(PageTreeSelectionInformation selectionInformation)
    {
        LogAndTraceHelper.LogInfo($"Setze Vorschau-Info im Auswahl-Modus '{selectionInformation.SelectionMode}' " +
                                  $"auf Seite '{selectionInformation.Page?.Name}', ID #{selectionInformation.Page?.ID ?? -1}, " +
                                  $"Projektordner '{selectionInformation.ProjectFolder?.Name}', ID # {selectionInformation.ProjectFolder?.ID ?? -1}");

        Context.PagesAndPreview.TreeSelectionInformation = selectionInformation;

        Context.PagesAndPreview.PreviewHasError = false;
        await NotifySelectionInformationChanged.InvokeAsync(EventArgs.Empty);


        switch (selectionInformation.SelectionMode)
        {
        case TreeSelectionMode.ProjectFolder:
            // Uses the null-conditional call, so it does nothing while no preview helper exists.
            resetIFrameLogic();
            // Immer Sichtbar machen, auch falls noch nicht initialisert (wenn wir gerade von einem Tab
            // zu einem anderen, z. B. Dashboard-Tab wechseln, oder einem anderen Tab mit keiner Seite:
            if (projectFolderInfoPanel is not null)
            {
                // Skipped while the panel is not rendered yet. The re-render requested at the end
                // still shows it, because the selection is now ProjectFolder and the error flag is
                // cleared.
                await projectFolderInfoPanel.SetVisible(true, true);
            }

            break;
        case TreeSelectionMode.Page:
            // The page is not loaded here. The ShowPageInPreview command is queued on the idle
            // queue with the page under the key "page", and runs only if the routing engine
            // reports it enabled.
            MainHost.Instance.IdleQueueProcessor.Add(
                $"Rufe UI-Command '{AppCommandTypes.ShowPageInPreview}' via Command Routine Engine auf.",
                () =>
                {
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowPageInPreview,
                                                                           new UICommandArgs()
                                                                           .SetValue("page",
                                                                                     selectionInformation.Page));
                }
            );
            break;
        case TreeSelectionMode.None:
            resetIFrameLogic();
            break;
        default:
            // By the time this throws, the selection has already been stored, the error flag
            // cleared and the event raised.
            throw new ArgumentOutOfRangeException(nameof(selectionInformation.SelectionMode), selectionInformation.SelectionMode, null);
        }


        // InvokeAsync moves the re-render onto the renderer's dispatcher, because this method can
        // be called from outside it.
        await InvokeAsync(StateHasChanged);
    }

    private void resetIFrameLogic()
    {
        // Does nothing when no helper has been created yet.
        Context.PagesAndPreview.PreviewHelper?.ResetIFrameLogic();
    }

    /// <summary>
    /// Returns null; no control is exposed for observation.
    /// </summary>
    System.Windows.Forms.Control IUICommandRoutingTarget.ObservableControl => null!;

    UICommandResultInformation IUICommandRoutingTarget.CheckCommandEnabled(ref bool isEnabled, UICommand command, UICommandArgs args)
    {
        // Leaves isEnabled untouched and lets other targets decide.
        return UICommandResultInformation.ContinueRouting;
    }

    UICommandResultInformation IUICommandRoutingTarget.ExecuteCommand(UICommand command, UICommandArgs args)
    {
        return UICommandResultInformation.ContinueRouting;
    }

    void IUICommandRoutingTarget.DoUpdateUI(UpdateUIInformation information)
    {
        // All four update-UI entry points funnel into the same coalesced refresh.
        queueUpdateUiRefresh();
    }

    void IUpdateUI.PerformUpdateUI(object? userState)
    {
        queueUpdateUiRefresh();
    }

    void IUpdateUI.DoUpdateUI(UpdateUIInformation information)
    {
        queueUpdateUiRefresh();
    }

    bool IUICommandRoutingTarget.IsCommandRoutingActive => true;

    void IUICommandRoutingTarget.PerformUpdateUI(object? userState)
    {
        queueUpdateUiRefresh();
    }

    /// <summary>
    /// True from the moment a refresh is dispatched until it finishes. It is reset in a finally
    /// block, so a throwing handler does not block later refreshes.
    /// </summary>
    private bool _isUpdateUiRefreshQueued;

    /// <summary>
    /// Coalesces bursts. If three update calls arrive before the dispatched work runs, the first
    /// sets the flag and dispatches, and the other two return at once. After the refresh, the next
    /// call dispatches again.
    /// </summary>
    private void queueUpdateUiRefresh()
    {
        if (_isUpdateUiRefreshQueued)
        {
            return; // już jest zaplanowane – zostaw pierwsze
        }

        _isUpdateUiRefreshQueued = true;

        _ = InvokeAsync(async () =>
        {
            try
            {
                // The event is raised before StateHasChanged so that listeners update the shared
                // state before this component re-renders.
                await NotifySelectionInformationChanged.InvokeAsync(EventArgs.Empty);
                StateHasChanged();
            }
            finally
            {
                _isUpdateUiRefreshQueued = false;
            }
        });
    }

    /// <summary>
    /// Both disposal paths share doDispose, and the async path adds nothing asynchronous.
    /// </summary>
    public void Dispose()
    {
        doDispose();
    }

    public async ValueTask DisposeAsync()
    {
        doDispose();

        await Task.CompletedTask;
    }

    private void doDispose()
    {
        _dotNetObjectRef?.Dispose();
        // Set to null after disposing, so a second doDispose call skips the reference.
        _dotNetObjectRef = null;


        UICommandRoutingEngine.Current.RemoveTarget(this);

        // The helper lives on the shared context. Nulling it means the next read of PreviewHelper
        // creates a new helper tied to whichever component reads it.
        Context.PagesAndPreview.PreviewHelper?.Dispose();
        Context.PagesAndPreview.PreviewHelper = null;
    }


    /// <summary>
    /// Only sets shared state and does not trigger a render; the error panel appears on the next
    /// render. SetPageSelectionInfo clears the flag again.
    /// </summary>
    public void ShowError(string errorMessage, string? errorDetails = null)
    {
        Context.PagesAndPreview.PreviewErrorMessage = errorMessage;
        Context.PagesAndPreview.PreviewErrorDetails = errorDetails;
        Context.PagesAndPreview.PreviewHasError = true;
    }

    /// <summary>
    /// These handlers only forward top-bar events to the matching parameter callbacks.
    /// </summary>
    private async Task OnVorschauAnsichtClicked(PreviewTopMultiBarVorschauPreviewEventArgs e)
    {
        await VorschauAnsichtClicked.InvokeAsync(e);
    }

    private async Task OnLiveAnsichtClicked(PreviewTopMultiBarLivePreviewEventArgs e)
    {
        await LiveAnsichtClicked.InvokeAsync(e);
    }

    private async Task OnSeoCheckClicked(PreviewTopMultiBarSeoCheckEventArgs e)
    {
        await SeoCheckClicked.InvokeAsync(e);
    }

    public void NotifyActiveViewTabChanged(PreviewTopMultiBarActiveViewTabChangedEventArgs e)
    {
        // Acts unless the new tab is DarstellungDesign and the old one is not Wireframe. From
        // InlineEditing to DarstellungDesign, nothing happens. From Wireframe to
        // DarstellungDesign, the mode becomes InlineEditing with no page build, because the old
        // tab was Wireframe. From DarstellungDesign to InlineEditing, the mode becomes
        // InlineEditing and the current page is built. Any other new tab value throws.
        if (e.NewVisibleTab != PreviewTopMultiBarActiveViewTab.DarstellungDesign ||
            e.OldVisibleTab == PreviewTopMultiBarActiveViewTab.Wireframe)
        {
            togglePreviewVisibility(e.NewVisibleTab switch
            {
                PreviewTopMultiBarActiveViewTab.InlineEditing => MainWindowInlineEditingMode.InlineEditing,
                PreviewTopMultiBarActiveViewTab.Wireframe => MainWindowInlineEditingMode.DarstellungOhneLayout,
                PreviewTopMultiBarActiveViewTab.DarstellungDesign => MainWindowInlineEditingMode.InlineEditing,
                _ => throw new ArgumentOutOfRangeException()
            },
                                    e.NewVisibleTab != PreviewTopMultiBarActiveViewTab.Wireframe &&
                                    e.OldVisibleTab != PreviewTopMultiBarActiveViewTab.Wireframe);
        }
    }

    private async Task OnShowColumnView(PreviewTopMultiBarShowColumnViewEventArgs e)
    {
        await ShowColumnViewClicked.InvokeAsync(e);
    }

    [Parameter] public EventCallback<PreviewTopMultiBarSeoCheckEventArgs> SeoCheckClicked { get; set; }
    [Parameter] public EventCallback<PreviewTopMultiBarVorschauPreviewEventArgs> VorschauAnsichtClicked { get; set; }
    [Parameter] public EventCallback<PreviewTopMultiBarLivePreviewEventArgs> LiveAnsichtClicked { get; set; }
    [Parameter] public EventCallback<PreviewTopMultiBarShowColumnViewEventArgs> ShowColumnViewClicked { get; set; }

    private async Task OnGeneratePage(PreviewTopMultiBarGeneratePageEventArgs e)
    {
        await GeneratePageClicked.InvokeAsync(e);
    }

    [Parameter] public EventCallback<PreviewTopMultiBarGeneratePageEventArgs> GeneratePageClicked { get; set; }

    /// <summary>
    /// Unlike LoadInnerIFrameUrl, this keeps the script queues, does not notify the helper and does
    /// not add a base URL; only the load marker is appended.
    /// </summary>
    public async Task OpenInnerIFrameContentUrl(string url)
    {
        await coreDoSetIFrameSourceUrl(url);
    }


    /// <summary>
    /// The parameter named index carries the target mode. An unchanged mode returns early, so no
    /// pages are marked dirty and nothing is rebuilt.
    /// </summary>
    private void togglePreviewVisibility(MainWindowInlineEditingMode index, bool wantBuildCurrentPage)
    {
        var visibilityHelper = new PreviewVisibilityHelper(MainHost.Instance.Project);
        if (visibilityHelper.Mode == index)
        {
            return;
        }

        visibilityHelper.Mode = index;

        var project = MainHost.Instance.Project;
        // Marks every page dirty with SkipFiles after the mode change.
        project.DependencyManager.SetAllPagesDirty(
            $"Inline-Editing-Sichtbarkeit wurde geändert (Modus: „{visibilityHelper.Mode}“).",
            PageSetDirtyMode.SkipFiles
        );

        if (wantBuildCurrentPage)
        {
            // Queued on the idle queue, and runs only if BuildWebsiteCurrentPage is enabled when
            // its turn comes.
            MainHost.Instance.IdleQueueProcessor.Add("Refresh website.",
                                                     () =>
                                                     {
                                                         UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes
                                                            .BuildWebsiteCurrentPage);
                                                     });
        }
    }

    private async Task checkHandleNotifySelectElementIdInInlineEditing()
    {
        // The pending selection is read and cleared before posting, so each request is consumed at
        // most once, even if posting fails.
        var lastArgs = Context.PagesAndPreview.InlineEditingSelectAfterLoad;
        Context.PagesAndPreview.InlineEditingSelectAfterLoad = null;

        if (lastArgs is not null)
        {
            await SelectInInlineEditingNow(lastArgs);
        }
    }

    /// <summary>
    /// Notify to select element from backend while loading.
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    public async Task SelectInInlineEditingNow(PageTreeNeedSelectContentInInlineEditingEventArgs e)
    {
        // Project folders, and elements whose ID is zero or negative, are dropped without a
        // message.
        if (e.ElementType != AreaNodeType.ProjectFolder && e.ElementId > 0)
        {
            await PostMessageToInnerIFrame("selectElementById", new
            {
                ElementId = e.ElementId,
                ElementType = e.ElementType
            });
        }
    }

    /// <summary>
    /// Notify after load of content.
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    public async Task SelectInInlineEditingAferLoadContent(PageTreeNeedSelectContentInInlineEditingEventArgs e)
    {
        // Holds only the latest request; a second call before the frame loads replaces the first.
        Context.PagesAndPreview.InlineEditingSelectAfterLoad = e;

        await Task.CompletedTask;
    }


    public async Task NotifyMadeVisible(int madeVisibleCount)
    {
        // Sent through the same queueing path as every other frame message, so it waits for the
        // iframe if none is rendered.
        await PostMessageToInnerIFrame("madeVisible", new
        {
            count = madeVisibleCount
        });
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The script markup is added with sequence 0 before the visibility check, so it is part of
        // every render, visible or not.
        builder.AddMarkupContent(0, PreviewScriptMarkup);

        // Each addConsoleLogCall uses its sequence and the next number. Call sites are spaced to
        // keep numbers unique and constant per site: 1 and 2 before the div at 3, 5 and 6 before
        // the component at 7 and 8, 9 and 10 before the iframe at 11.
        if (!Visible)
        {
            addConsoleLogCall(builder, 22, "Internal Preview not visible. [7]");
            return;
        }

        addConsoleLogCall(builder, 1, "Internal Preview visible. [1]");

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "id", "zp-internal-preview");

        // Branch priority: an error wins over the page iframe, and the iframe wins over the
        // project-folder panel.
        if (Context.PagesAndPreview.PreviewHasError)
        {
            addConsoleLogCall(builder, 5, "Preview has error. [2]");

            builder.OpenComponent<PreviewErrorInfoPanel>(7);
            builder.AddComponentReferenceCapture(8, value => renderingErrorInfoPanel = (PreviewErrorInfoPanel)value);
            builder.CloseComponent();
        }
        else if (wantShowPreviewIFrame)
        {
            addConsoleLogCall(builder, 9, "Want show preview. [3]");

            // The iframe starts with an empty src; its URL is set later through changeIFrameUrl.
            // Its onload handler flushes messages queued while the frame was missing.
            builder.AddMarkupContent(11, "<iframe src name=\"zp-iframe\" id=\"zp-iframe\" onload=\"notifyPreviewInnerIFrameLoaded()\"></iframe>");
        }
        else if (Context.PagesAndPreview.TreeSelectionInformation?.SelectionMode == TreeSelectionMode.ProjectFolder)
        {
            addConsoleLogCall(builder, 16, "Project folder is selected. [5]");

            // Rendered only when there is no error and the selection is a project folder rather
            // than a page.
            builder.OpenComponent<ProjectFolderInfoPanel>(18);
            builder.AddComponentReferenceCapture(19, value => projectFolderInfoPanel = (ProjectFolderInfoPanel)value);
            builder.CloseComponent();
        }
        else
        {
            addConsoleLogCall(builder, 20, "Nothing matched. [6]");
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Renders a QuickClientConsoleLogCall with the prefixed text as its Text parameter. It takes
    /// two sequence numbers, the given one and the next.
    /// </summary>
    private static void addConsoleLogCall(RenderTreeBuilder builder, int sequence, string text)
    {
        builder.OpenComponent<QuickClientConsoleLogCall>(sequence);
        builder.AddComponentParameter(sequence + 1, "Text", $"{LogPrefix} {text}");
        builder.CloseComponent();
    }

    /// <summary>
    /// Script emitted with every render, before the visibility check, so the JS functions called
    /// from C# (changeIFrameUrl, postMessageToInnerIFrame, clearLaters, registerDotNetInstance)
    /// exist even while the panel is hidden. Two queues keep messages from being lost. Messages
    /// from the frame that arrive before registerDotNetInstance runs are held in
    /// norvoFenPreview.queuedMessages and replayed on registration. Messages for the frame that
    /// are posted while no element with id "zp-iframe" exists are held in queuedIFrameMessages.
    /// They are flushed first-in first-out before the next posted message, or by the frame's onload
    /// handler. An empty string posted to doPostMessageToFrame only flushes the queue. The message
    /// listener drops any event whose source is not the contentWindow of "zp-iframe".
    /// </summary>
    private static readonly string PreviewScriptMarkup = $$"""
        <script>
            var wantLogToConsole = false;

            function setWantLogToConsole(value) {
                wantLogToConsole = value;
            }

            // Das ist eine allgemeine Funktion, um von JavaScript aus eine C#-Instanzmethode
            // dieser Blazor-Datei aus aufrufen zu können.
            // Siehe auch: https://learn.microsoft.com/en-us/aspnet/core/blazor/javascript-interoperability/call-dotnet-from-javascript#invoke-an-instance-net-method
            class norvoFenPreview {
                static dotNetInstance;
                static isInitialized = false;

                // Ggf. gemerkt für später.
                static queuedMessages = [];

                static registerDotNetInstance(dotNetObjectRef) {
                    if(wantLogToConsole){
                        console.log(
                            `{{LogPrefix}} Registering dotNetInstance in JavaScript '%o'.`,
                            dotNetObjectRef);
                    }

                    norvoFenPreview.dotNetInstance = dotNetObjectRef;
                    norvoFenPreview.isInitialized = true;

                    // Ggf. nachholen, was wir verpasst haben.
                    // Gespeicherte Nachrichten nachholen:
                    if (norvoFenPreview.queuedMessages.length > 0) {
                        if (wantLogToConsole) {
                            console.log(
                                `{{LogPrefix}} Sending ${norvoFenPreview.queuedMessages.length} queued messages now...`
                            );
                        }

                        // Alle gemerkten Nachrichten abarbeiten
                        for (const queuedMsg of norvoFenPreview.queuedMessages) {
                            norvoFenPreview.onMessageFromJavaScriptAsync(
                                queuedMsg.message,
                                queuedMsg.jsonParameters
                            );
                        }

                        // Liste leeren
                        norvoFenPreview.queuedMessages = [];
                    } else {
                        if (wantLogToConsole) {
                            console.log(
                                `{{LogPrefix}} No queued messages to send.`);
                        }
                    }
                }

                // Eine Nachricht erhalten, z. B. vom Inline-Editing-IFrame.
                static async onMessageFromJavaScriptAsync(message, jsonParameters) {

                    // Prüfen, ob die Variable ein String ist.
                    if (typeof jsonParameters !== 'string') {
                        // Konvertiere die Variable in einen JSON-String, wenn sie kein String ist
                        jsonParameters = JSON.stringify(jsonParameters);
                    }

                    if (wantLogToConsole) {
                        console.log(
                            `{{LogPrefix}} About so send message '${message}' from JavaScript to ` +
                            `Blazor C# method 'OnMessageFromJavaScriptAsync' with jsonParameters: '%o'.`,
                            jsonParameters);
                    }

                    if (norvoFenPreview.isInitialized &&
                        norvoFenPreview.dotNetInstance !== undefined &&
                        norvoFenPreview.dotNetInstance.invokeMethodAsync !== undefined) {
                        const response = await norvoFenPreview.dotNetInstance.invokeMethodAsync('OnMessageFromJavaScriptAsync', message, jsonParameters);
                        if (response === undefined || response === null) {
                            if (wantLogToConsole) {
                                console.warn(
                                    '{{LogPrefix}} Response from C# method "OnMessageFromJavaScriptAsync" was null.');
                            }
                        }
                        else {
                            if (wantLogToConsole) {
                                console.log(
                                    `{{LogPrefix}} Response from C# method 'OnMessageFromJavaScriptAsync' was: '%o'.`, response);
                            }
                        }
                    }
                    else {
                        if (wantLogToConsole) {
                            console.warn(
                                `{{LogPrefix}} Method "invokeMethodAsync" not found in "dotNetInstance". ` +
                                `Remembering message '%o' and parameters '%o' for later. ` +
                                `Is initialized: '%o', dotNetInstance: '%o'.`,
                                message,
                                jsonParameters,
                                norvoFenPreview.isInitialized,
                                norvoFenPreview.dotNetInstance);
                        }

                        // Merken für später.
                        norvoFenPreview.queuedMessages.push({
                            message,
                            jsonParameters
                        });
                    }
                }
            }

            window.norvoFenPreview = norvoFenPreview;

            // --

            var queuedIFrameMessages = [];

            // Das ist eine generische Funktion, die von NorvoFen aus
            // aufgerufen wird (aus dem NICHT-Blazor WinForms-Code und auch aus dem Blazor-WinForms-Code),
            // um bestimmte Dinge  zu benachrichtigen, z. B. wenn eine URL neu geladen werden soll, oder
            // wenn das Layout sich geändert hat, usw.
            //
            // Ruft dann im Inline-Editing "notifyFromHostInInnerIFrame" auf.
            //
            // Achtung! Falls diese Methode auch Rückgabewerte an den C#-Code zurück gibt,
            // darf sie NICHT async sein, sonst liefert sie jeweils nur ein leeres Objekt zurück
            // (mutmaßlich das Promise/Future). In diesem Fall muss die Methode auf non-async
            // umgebaut werden.
            async function doPostMessageToFrame(jsonString, allowRememberForLater) {

                if (typeof jsonString !== 'string') {
                    jsonString = JSON.stringify(jsonString);
                }

                if(wantLogToConsole) {
                    console.log(
                        `{{LogPrefix}} [doPostMessageToFrame()] Entering posting ` +
                        `message to inner IFRAME. JSON string to post: '%s'.`, jsonString);
                }

                // Weitergeben an IFRAME. Geht nur mit postMessage, nicht mit direktem Aufruf der Methoden,
                // weil aus irgend einem Grund die URL des IFRAME anders ist. Ggf. baut BlazorWebView das um?
                var iframe = document.getElementById('zp-iframe');
                if (iframe === null) {
                    if (allowRememberForLater) {
                        console.warn(
                            `{{LogPrefix}} [doPostMessageToFrame()] IFRAME not found. Remembering JSON string message '%s' for later.`,
                            jsonString);

                        // Für später merken.
                        if (jsonString && jsonString.length > 0) {
                            queuedIFrameMessages.push(jsonString);
                        }
                    }
                    else {
                        if (wantLogToConsole) {
                            console.error(
                                `{{LogPrefix}} [doPostMessageToFrame()] IFRAME not found. Not remembering message to post for later.`);
                        }
                        // Nichts merken.
                    }
                }
                else {
                    if (wantLogToConsole) {
                        console.log(
                            `{{LogPrefix}} [doPostMessageToFrame()] Actually posting message to inner IFRAME. JSON string to post: '%s'.`,
                            jsonString);
                    }

                    // Zuerst alle evtl. vorhandenen Nachrichten, die schon vorher
                    // gesammelt wurden, senden:
                    while (queuedIFrameMessages.length > 0) {
                        const queuedMsg = queuedIFrameMessages.shift(); // FIFO
                        iframe.contentWindow.postMessage(queuedMsg, '*');
                    }

                    // Dann die aktuelle Nachricht.
                    if(jsonString && jsonString.length > 0) {
                        iframe.contentWindow.postMessage(jsonString, '*');
                    }
                }
            }

            // Das ist eine generische Funktion, die von NorvoFen aus
            // aufgerufen wird (aus dem NICHT-Blazor WinForms-Code), um bestimmte Dinge
            // zu benachrichtigen, z. B. wenn eine URL neu geladen werden soll, oder wenn das
            // Layout sich geändert hat, usw.
            //
            // Achtung! Falls diese Methode auch Rückgabewerte an den C#-Code zurück gibt,
            // darf sie NICHT async sein, sonst liefert sie jeweils nur ein leeres Objekt zurück
            // (mutmaßlich das Promise/Future). In diesem Fall muss die Methode auf non-async
            // umgebaut werden.
            async function postMessageToInnerIFrame(message, data) {
                if (wantLogToConsole) {
                    console.log(
                        `{{LogPrefix}} [postMessageToInnerIFrame()] Posting message '%s' from ZP Blazor for inner IFrame: '%o'.`,
                        message,
                        data);
                }

                var json = {
                    message: message,
                    data: data
                };

                var jsonString = JSON.stringify(json);

                if (wantLogToConsole) {
                    console.log(
                        `{{LogPrefix}} [postMessageToInnerIFrame()] Passing on to function 'doPostMessageToFrame()' ` +
                        `for actually posting message '%s' from ZP Blazor for inner IFrame: '%o'.`,
                        message,
                        data);
                }

                await doPostMessageToFrame(jsonString, true);
            }

            // Empfängt Nachrichten aus dem inneren IFRAME.
            // Wir können hier keine direkte Rückgabe an das IFRAME machen, weil das ja alles als Message
            // gepostet wird, und das eher ein Fire-and-Forget ist.
            window.addEventListener('message',
                async (event) => {
                    var sourceIFrame = document.getElementById('zp-iframe');
                    if (sourceIFrame === null || event.source === null || event.source !== sourceIFrame.contentWindow) {
                        if (wantLogToConsole) {
                            console.warn(`{{LogPrefix}} Ignoring message not sent by inner IFRAME: '%o'.`, event.data);
                        }
                        return;
                    }

                    if (wantLogToConsole) {
                        console.log(`{{LogPrefix}} Received message from IFRAME: '%o'.`, event.data);
                    }

                    try {
                        // Und auch die C#-Blazor-Methode in dieser Klasse.
                        await window.norvoFenPreview.onMessageFromJavaScriptAsync(
                            event.data.message,
                            event.data.data);

                        if (wantLogToConsole) {
                            console.log(`{{LogPrefix}} Empfangene Daten: '%o'.`, event.data);
                        }
                    } catch (error) {
                        if (wantLogToConsole) {
                            console.error(`{{LogPrefix}} Fehler beim Abrufen der Daten: '%o'.`, error);
                        }
                    }
                },
                false);

            async function notifyPreviewInnerIFrameLoaded() {
                if (wantLogToConsole) {
                    console.log('{{LogPrefix}} Notifying inner IFRAME that it has been loaded.');
                }

                // Versuchen, noch ausstehende Nachrichten zu senden:
                if (queuedIFrameMessages.length > 0) {
                    doPostMessageToFrame('', false);
                    // Das ruft intern einmal die Schleife auf,
                    // die queuedIFrameMessages abarbeitet
                }
            }

            // Gemerkte Variablen löschen.
            function clearLaters() {
                if (wantLogToConsole) {
                    console.log('{{LogPrefix}} Clearing later variables.');
                }

                queuedIFrameMessages = [];
                norvoFenPreview.queuedMessages = [];
            }

            function setFocusToIFrame() {
                var iFrameElement = document.getElementById('zp-iframe');
                if (iFrameElement) {
                    if (wantLogToConsole) {
                        console.log('{{LogPrefix}} Focusing IFrame.');
                    }

                    iFrameElement.focus();

                    // Seltsamerweise lässt CORS diesen Aufruf zu, alles andere auf `.contentWindow.`
                    // wird von CORS geblockt.
                    try {
                        iFrameElement.contentWindow.focus();
                    }
                    catch (error) {
                        if (wantLogToConsole) {
                            console.error('{{LogPrefix}} Error focusing IFrame: %o', error);
                        }
                    }

                    if (wantLogToConsole) {
                        console.log('{{LogPrefix}} Focused IFrame.');
                    }
                } else {
                    if (wantLogToConsole) {
                        console.error('{{LogPrefix}} IFrame element not found.');
                    }
                }
            }

            function changeIFrameUrl(url) {
                var iFrameElement = document.getElementById('zp-iframe');
                if (iFrameElement) {
                    if (wantLogToConsole) {
                        console.log('{{LogPrefix}} Changing IFrame URL to: %s', url);
                    }
                    iFrameElement.src = url;

                    setFocusToIFrame();
                } else {
                    if (wantLogToConsole) {
                        console.error('{{LogPrefix}} IFrame element not found.');
                    }
                }
            }
        </script>
        """;
}
