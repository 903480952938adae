/*
 * Renders the publishing panel and routes its buttons to publishing commands. A visibility change
 * and the host's project-published notification both call checkInitialize, which caches the
 * scheme-less live address, the formatted last publish date and whether a publish target was ever
 * configured, then requests a re-render. BuildRenderTree branches on that cached flag: true shows
 * publish, configure and capability-check actions, false shows setup guidance, and null shows only
 * the empty frame. Click handlers enqueue their work on the host idle queue processor. The
 * subscription added in OnInitializedAsync is removed in both dispose paths, and the script's key
 * listeners are removed in DisposeAsync.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.UserInformation;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.Project.EditProject;
using NorvoFen.Main.Project.PublishingSettings;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Publishing.Requirements;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeGui.Progress;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Publishing;

public class PublishingOptionsMainMenu : MainComponentRootPanelsBase, IAsyncDisposable, IDisposable
{
    /// <summary>
    /// Emitted with the panel markup. While Ctrl is down, keydown shows every element whose id is
    /// listed in pubOptElementIdToToggles, and any keyup hides them again. pubOptHideDivs and
    /// pubOptRemoveListeners are called from C# through JS interop. The array is set by plain
    /// assignment, so evaluating the script again overwrites it instead of hitting a redeclaration
    /// error.
    /// </summary>
    private const string ToggleScript =
        "<script>\n" +
        "\t\t// Das hier darf _nicht_ CONST sein.\n" +
        "\t\tpubOptElementIdToToggles = ['pubOptToggleDivs1'];\n\n" +
        "\t\tfunction pubOptToggleDivs(show) {\n" +
        "\t\t\tpubOptElementIdToToggles.forEach(elementIdToToggle => {\n" +
        "\t\t\t\tconst elementToToggle = document.getElementById(elementIdToToggle);\n" +
        "\t\t\t\tif (elementToToggle) {\n" +
        "\t\t\t\t\telementToToggle.style.display = show ? 'block' : 'none';\n" +
        "\t\t\t\t}\n" +
        "\t\t\t});\n" +
        "\t\t}\n\n" +
        "\t\tfunction pubOptHideDivs() {\n" +
        "\t\t\tpubOptToggleDivs(false);\n" +
        "\t\t}\n\n" +
        "\t\tfunction pubOptRemoveListeners() {\n" +
        "\t\t\tdocument.removeEventListener('keydown', pubOptHandleKeyDown);\n" +
        "\t\t\tdocument.removeEventListener('keyup', pubOptHandleKeyUp);\n" +
        "\t\t}\n\n" +
        "\t\tfunction pubOptHandleKeyDown(event) {\n" +
        "\t\t\tif (event.ctrlKey) {\n" +
        "\t\t\t\tpubOptToggleDivs(true);\n" +
        "\t\t\t}\n" +
        "\t\t}\n\n" +
        "\t\tfunction pubOptHandleKeyUp(event) {\n" +
        "\t\t\tpubOptToggleDivs(false);\n" +
        "\t\t}\n\n" +
        "\t\tdocument.addEventListener('keydown', pubOptHandleKeyDown);\n" +
        "\t\tdocument.addEventListener('keyup', pubOptHandleKeyUp);\n" +
        "\t</script>";

    /// <summary>
    /// Set at the end of the first complete checkInitialize pass. From then on, calls without force
    /// return early.
    /// </summary>
    private bool didEverInitializeFully;
    /// <summary>
    /// Null until checkInitialize has run with a loaded project. Until then BuildRenderTree renders
    /// neither branch.
    /// </summary>
    private bool? hasPublishServerConfigured;
    private string? dateLastPublishFormatted;
    private string? liveUrl;

    [Inject]
    private MainFormContext Context { get; set; } = null!;

    /// <summary>
    /// Subscribes so that date and address refresh after a publish. The handler is removed again in
    /// DisposeAsync and in Dispose.
    /// </summary>
    protected override Task OnInitializedAsync()
    {
        Context.Communication.OnProjectPublished.Add(OnProjectPublished, true);
        return base.OnInitializedAsync();
    }

    /// <summary>
    /// Visible is passed as force, so each time the panel becomes visible the cached values are
    /// read again. When the panel turns hidden, force is false and the early return applies once
    /// initialized.
    /// </summary>
    protected override async Task OnVisibilityChanged()
    {
        await checkInitialize(Visible);
        await base.OnVisibilityChanged();
    }

    /// <summary>
    /// Values are read only from a loaded project. If none is loaded, it returns before
    /// didEverInitializeFully is set, so the next call tries again.
    /// </summary>
    private async Task checkInitialize(bool force = false)
    {
        await JSRuntime.LogToBrowserConsoleLog($"[{nameof(PublishingOptionsMainMenu)}] checkInitialize(force: {force}).");

        if (!force && didEverInitializeFully)
        {
            return;
        }

        WebProject project = MainHost.Instance.Project;
        if (!project.IsLoaded)
        {
            return;
        }

        liveUrl = project.SettingsGeneral.WwwAddress;
        if (liveUrl.StartsWithNoCase("https://"))
        {
            liveUrl = liveUrl?["https://".Length..];
        }
        if (liveUrl.StartsWithNoCase("http://"))
        {
            liveUrl = liveUrl?["http://".Length..];
        }

        // If DateTimeHelper rejects the date, dateLastPublishFormatted stays null and the render
        // shows the not-yet-published paragraph instead of date and live link. "g" is the current
        // culture's short date plus short time pattern.
        DateTime d = project.IsLoaded ? project.PublishDate : DateTime.MinValue;
        dateLastPublishFormatted = DateTimeHelper.IsDateValid(d) ? d.ToString("g") : null;

        // A static flag on the hosting information form. Its value decides which of the two render
        // branches appears.
        hasPublishServerConfigured = ProducerHostingInformationMessageBoxForm.DidEverConfigureOwnPublish;

        didEverInitializeFully = true;

        // Goes through InvokeAsync so the re-render request reaches the component's dispatcher
        // even when this runs from the published notification.
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Raised by the close icon in the breadcrumb. The parent decides how to close the panel.
    /// </summary>
    [Parameter]
    public EventCallback WantCloseMe { get; set; }

    /// <summary>
    /// Passes Visible as force, so a hidden panel refreshes here only if it was never fully
    /// initialized. The returned task is not awaited.
    /// </summary>
    private void OnProjectPublished(object? sender, EventArgs eventArgs)
    {
        checkInitialize(Visible);
    }

    private async Task CloseMe()
    {
        await WantCloseMe.InvokeAsync();
    }

    /// <summary>
    /// Queued on the idle queue processor. The lambda passes the simple build-and-publish command
    /// to the routing engine's ExecuteCommandIfEnabled.
    /// </summary>
    private void ExecutePublishWebsite()
    {
        MainHost.Instance.IdleQueueProcessor.Add(
            "Publishing website.",
            () =>
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildAndPublishWebsiteSimple);
            });
    }

    /// <summary>
    /// Same pattern as ExecutePublishWebsite, with the complete build-and-publish command.
    /// </summary>
    private void ExecutePublishWebsiteAll()
    {
        MainHost.Instance.IdleQueueProcessor.Add(
            "Publishing website complete.",
            () =>
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildAndPublishWebsiteComplete);
            });
    }

    // Option: Ich habe noch keinen Webserver.
    private void ExecuteOnlineCommandNoWebserverYet() => ExecuteOnlineCommand("publish-nowebserveryet");

    // Option: Online-Handbuch.
    private void ExecuteOnlineCommandManual() => ExecuteOnlineCommand("publish-onlinemanual");

    /// <summary>
    /// Shared by both online-command options. The lambda captures the command string that the
    /// option passed.
    /// </summary>
    private void ExecuteOnlineCommand(string command)
    {
        MainHost.Instance.IdleQueueProcessor.Add(
            $"Execute online command '{command}'.",
            () =>
            {
                MainHost.Instance.ExecuteOnlineCommand(command);
            });
    }

    /// <summary>
    /// After routing the configurable publish command, the hide call is posted back through
    /// InvokeAsync so the JS interop call runs on the component's dispatcher. This hides the
    /// Ctrl-revealed button again. The posted task is discarded.
    /// </summary>
    private void ExecutePublishWebsiteConfigurable()
    {
        MainHost.Instance.IdleQueueProcessor.Add(
            "Publishing website configurable.",
            () =>
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildAndPublishWebsiteConfigurable);
                _ = InvokeAsync(async () =>
                {
                    await HideToogleDiv();
                });
            });
    }

    /// <summary>
    /// The live address link in the configured branch lands here. It routes the server preview
    /// command rather than navigating directly.
    /// </summary>
    private void OpenLiveWebsite()
    {
        MainHost.Instance.IdleQueueProcessor.Add(
            "Live-Website anzeigen.",
            () =>
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowWebsiteServerPreview);
            });
    }

    /// <summary>
    /// Uses AddAsync because configuring is an awaited flow. The controller gets the main form and
    /// Modal, and the callback it receives forces checkInitialize, so a newly set target can switch
    /// the render to the configured branch.
    /// </summary>
    private void ExecuteConfigurePublishing()
    {
        MainHost.Instance.IdleQueueProcessor.AddAsync(
            "Configure Publishing.",
            async () =>
            {
                EditProjectController controller = new(Context.MainForm, Modal);
                await controller.ConfigurePublishing(async () =>
                {
                    await InvokeAsync(async () => await checkInitialize(force: true));
                });
            });
    }

    private void CheckServerCapabilities()
    {
        MainHost.Instance.IdleQueueProcessor.Add(
            "Checking webserver capabilities.",
            () =>
            {
                // Shared by both lambdas below. The worker fills it, and RunWorkerCompleted hands
                // it to HandleResult. If the check is cancelled, OperationCanceledException is
                // swallowed and result stays null.
                WebServerAvailableCapabilitiesResultUIFormatter.ResultItem[]? result = null;
                // The using body is empty. Everything the progress runner does comes from the
                // parameters given here, and the instance is disposed when the block ends. The
                // text is shown as progress text, and the user may cancel.
                using (BackgroundWorkerLongProgressGui w = new(new BackgroundWorkerLongProgressGuiParameters
                {
                    OwnerForm = Context.MainForm,
                    Worker = (_, _) =>
                    {
                        try
                        {
                            result = HighLevelWebServerCapabilitiesTester.CheckCapabilities(MainHost.Instance.Project, Context.MainForm);
                        }
                        catch (OperationCanceledException)
                        {
                        }
                        return Task.CompletedTask;
                    },
                    RunWorkerCompleted = (_, _) =>
                    {
                        HighLevelWebServerCapabilitiesTester.HandleResult(result, Context.MainForm);
                    },
                    Text = "Prüfe Serveranforderungen.",
                    CancellationMode = BackgroundWorkerLongProgressCancellationMode.CanCancel
                }))
                {
                }

                // Hides the Ctrl-revealed buttons once the capability check has been handed off,
                // via the component's dispatcher.
                _ = InvokeAsync(async () =>
                {
                    await HideToogleDiv();
                });
            });
    }

    /// <summary>
    /// Calls pubOptHideDivs from ToggleScript, which sets display:none on every element whose id is
    /// in the script's array.
    /// </summary>
    private async ValueTask HideToogleDiv()
    {
        await JSRuntime.InvokeVoidAsync("pubOptHideDivs");
    }

    /// <summary>
    /// Both steps share one try, so an exception while unsubscribing also skips the listener
    /// removal. Any failure is logged as a warning instead of being thrown.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        try
        {
            Context.Communication.OnProjectPublished.Remove(OnProjectPublished);
            await JSRuntime.InvokeVoidAsync("pubOptRemoveListeners");
        }
        catch (Exception ex)
        {
            ex.LogWarn("Error in DisposeAsync.");
        }
    }

    /// <summary>
    /// The synchronous path only unsubscribes. Removing the script's key listeners needs JS interop
    /// and is done only in DisposeAsync.
    /// </summary>
    void IDisposable.Dispose()
    {
        Context.Communication.OnProjectPublished.Remove(OnProjectPublished);
    }

    /// <summary>
    /// Nothing is emitted while hidden, so the script and the toggled ids exist in the page only
    /// while Visible is true.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!Visible)
        {
            return;
        }

        builder.AddMarkupContent(0, ToggleScript);
        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "id", "zp-settings");

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "id", "zp-breadcrumb");
        builder.OpenElement(5, "div");
        builder.OpenElement(6, "a");
        builder.AddAttribute(7, "class", "zp-close");
        builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseMe));
        builder.AddMarkupContent(9, "<i class=\"bi bi-x-lg\"></i>");
        builder.CloseElement();
        builder.AddMarkupContent(10, "<span>Veröffentlichen</span>");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(11, "\n");

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "id", "zp-content");
        builder.AddAttribute(14, "class", "zp-scrollbar");
        builder.AddMarkupContent(15, "<h1>Ihre Website veröffentlichen</h1>\n");
        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "zp-grid");
        builder.OpenElement(18, "div");

        // Sequence numbers continue across both branches (19 to 69, then 70 to 97), so each source
        // position keeps a distinct number for the renderer's diffing.
        if (hasPublishServerConfigured == true)
        {
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "pt-3 pb-3");
            builder.AddMarkupContent(21, "<p>Nur geänderte Dateien hochladen (die schnellste Methode, Ihre Website zu veröffentlichen).</p>\n");
            builder.OpenElement(22, "a");
            builder.AddAttribute(23, "class", "btn btn-primary text-start");
            builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecutePublishWebsite));
            builder.AddMarkupContent(25, "<i class=\"bi bi-cloud-arrow-up\"></i>Website veröffentlichen");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(26, "\n");

            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "pt-3 pb-3");
            builder.AddMarkupContent(29, "<p>Alle Website-Dateien erstellen und hochladen.</p>\n");
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "zp-grid");
            builder.AddAttribute(32, "style", "gap:10px;");
            builder.OpenElement(33, "a");
            builder.AddAttribute(34, "class", "btn btn-primary text-start");
            builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecutePublishWebsiteAll));
            builder.AddMarkupContent(36, "<i class=\"bi bi-folder2-open\"></i>Komplette Website veröffentlichen");
            builder.CloseElement();
            builder.AddMarkupContent(37, "\n");
            builder.OpenElement(38, "a");
            builder.AddAttribute(39, "class", "btn btn-primary text-start");
            // Starts hidden. Its id is in pubOptElementIdToToggles, so it appears only while Ctrl
            // is held.
            builder.AddAttribute(40, "id", "pubOptToggleDivs1");
            builder.AddAttribute(41, "style", "display:none;");
            builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecutePublishWebsiteConfigurable));
            builder.AddMarkupContent(43, "<i class=\"bi bi-folder-plus\"></i>Ausgewählte Dateien veröffentlichen");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Null or empty means checkInitialize found no valid publish date.
            if (string.IsNullOrEmpty(dateLastPublishFormatted))
            {
                builder.AddMarkupContent(44, "<div class=\"pt-3 pb-3\"><p>Bisher noch nicht veröffentlicht</p></div>");
            }
            else
            {
                builder.OpenElement(45, "div");
                builder.AddAttribute(46, "class", "pt-3 pb-3");
                builder.OpenElement(47, "p");
                builder.AddMarkupContent(48, "Datum der letzten Veröffentlichung: ");
                builder.AddContent(49, dateLastPublishFormatted);
                builder.CloseElement();
                builder.AddMarkupContent(50, "\n");
                builder.OpenElement(51, "p");
                builder.AddContent(52, "Live-Ansicht Ihrer Website: ");
                builder.OpenElement(53, "a");
                builder.AddAttribute(54, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenLiveWebsite));
                // Shows liveUrl as plain text inside the anchor. A click runs OpenLiveWebsite, not
                // a browser navigation.
                builder.AddContent(55, liveUrl);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.AddMarkupContent(56, "<hr>");
            builder.OpenElement(57, "div");
            builder.AddAttribute(58, "class", "pt-3 pb-3");
            builder.OpenElement(59, "div");
            builder.AddAttribute(60, "class", "d-flex flex-wrap gap-3");
            builder.OpenElement(61, "a");
            builder.AddAttribute(62, "class", "btn btn-primary text-start");
            builder.AddAttribute(63, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteConfigurePublishing));
            builder.AddMarkupContent(64, "<i class=\"bi bi-database-up\"></i>Veröffentlichungsziel konfigurieren");
            builder.CloseElement();
            builder.AddMarkupContent(65, "\n");
            builder.OpenElement(66, "a");
            builder.AddAttribute(67, "class", "btn btn-primary text-start");
            builder.AddAttribute(68, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CheckServerCapabilities));
            builder.AddMarkupContent(69, "<i class=\"bi bi-journal-check\"></i>Serveranforderungen prüfen");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
        else if (hasPublishServerConfigured == false)
        {
            builder.OpenElement(70, "div");
            builder.AddAttribute(71, "class", "pt-3 pb-3");
            builder.AddMarkupContent(72, "<p>Solange Ihre Website nicht veröffentlicht wird, ist sie nur auf Ihrem PC sichtbar. Um die Website öffentlich zugänglich zu machen, müssen Sie sie auf einen Webserver hochladen. Dafür richten Sie zuerst ein Veröffentlichungsziel ein.</p>\n");
            builder.OpenElement(73, "div");
            builder.AddAttribute(74, "class", "d-flex flex-wrap gap-3");
            builder.OpenElement(75, "a");
            builder.AddAttribute(76, "class", "btn btn-primary text-start");
            builder.AddAttribute(77, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteConfigurePublishing));
            builder.AddMarkupContent(78, "<i class=\"bi bi-database-up\"></i>Veröffentlichungsziel einrichten");
            builder.CloseElement();
            builder.AddMarkupContent(79, "\n");
            builder.OpenElement(80, "a");
            builder.AddAttribute(81, "class", "btn btn-primary text-start");
            builder.AddAttribute(82, "id", "pubOptToggleDivs2");
            builder.AddAttribute(83, "style", "display:none;");
            builder.AddAttribute(84, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CheckServerCapabilities));
            builder.AddMarkupContent(85, "<i class=\"bi bi-journal-check\"></i>Serveranforderungen prüfen");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(86, "div");
            builder.AddAttribute(87, "class", "pt-3 pb-3");
            builder.OpenElement(88, "ul");
            builder.OpenElement(89, "li");
            builder.OpenElement(90, "a");
            builder.AddAttribute(91, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteOnlineCommandNoWebserverYet));
            builder.AddContent(92, "Ich habe noch keinen Webserver");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(93, "\n");
            builder.OpenElement(94, "li");
            builder.OpenElement(95, "a");
            builder.AddAttribute(96, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteOnlineCommandManual));
            builder.AddMarkupContent(97, "Online-Handbuch öffnen");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        // Closes, in order, the inner div opened at sequence 18, the zp-grid div, zp-content and
        // zp-settings. These closes run for both branches and for the null case.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

}
