using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Toast;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Developer;
using NorvoFen.Main.Preview.UI;
using NorvoFen.Main.Program;
using NorvoFen.Main.Project.Import;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Publishing;
using NorvoFen.Main.Recycler.UI;
using NorvoFen.Main.Settings;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.BusinessLogic;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.Shell.UI.Navigation;
using NorvoFen.Main.Shop.UI;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.Main.UI.NotifyBars;
using NorvoFen.Main.Websites.UI;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.Shell.UI.Main;

#nullable enable

/// <summary>
/// The main page (rendered by <see cref="MainIndexRoot"/>): the left navigation, the pages with
/// their preview and the main menu panel of each other navigation section, of which the one the
/// navigation selects is shown; the notify bars, the build progress overlay, the loading panel, the
/// toasts and the open modal dialogs. It receives what the WinForms window sends (messages,
/// actions, messages from JavaScript) through the <see cref="MainFormContext"/> and hands them to
/// its handlers in Shell/UI/Main/BusinessLogic; the content operations reach the dialogs through it.
/// </summary>
public partial class MainIndex : RalvenorComponentBase, IDisposable, IUpdateUI
{
    [Inject] private MainFormContext Context { get; set; } = null!;

    private MainIndexMessageFromWinFormsHandler? _fromWinForms;
    private MainIndexMessageFromJavaScriptHandler? _fromJavaScript;

    public LeftNavigation LeftNavigation { get; private set; } = null!;

    public PagesAndPreview.PagesAndPreview PagesAndPreview { get; private set; } = null!;

    public MainIndexUpdatingHandler Updating { get; private set; } = null!;

    public MainIndexCommandRoutingHandler CommandRouting { get; private set; } = null!;

    public MainShellFormWebViewCommandHandler WebViewCommands { get; private set; } = null!;

    private readonly Dictionary<MenuItemKind, MainComponentRootPanelsBase> _mainMenus = new();

    private MainProgressControl? _progress;

    private LoadingPanelShowRequest? _loadingPanel;

    protected override void OnInitialized()
    {
        base.OnInitialized();

        _fromWinForms = new MainIndexMessageFromWinFormsHandler(this, Context, NotifyBarService);
        _fromJavaScript = new MainIndexMessageFromJavaScriptHandler(this, Context);
        Updating = new MainIndexUpdatingHandler(this, Context);
        CommandRouting = new MainIndexCommandRoutingHandler(this, Context);
        WebViewCommands = new MainShellFormWebViewCommandHandler(this, Context);

        var c = Context.Communication;
        c.CheckBindMessageFromWinForms(this, _fromWinForms.OnMessageFromWinForms);
        c.CheckBindActionMessageFromWinForms(this, m => m.Action(this));
        c.CheckBindAsyncActionMessageFromWinForms(this, m => m.Action(this));
        c.CheckBindMessageFromJavaScript(this, _fromJavaScript.OnMessageFromJavaScript);
        c.CheckBindGetModalService(() => Modal);
        c.CheckBindShowLoadingPanelRequest(this, showLoadingPanel);
        c.CheckBindHideLoadingPanel(this, hideLoadingPanel);

        UICommandRoutingEngine.Current.AddTarget(CommandRouting);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "zp-main-index");

        builder.OpenComponent<NotifyBars>(2);
        builder.CloseComponent();

        builder.OpenComponent<LeftNavigation>(3);
        builder.AddComponentParameter(4, "NavigationChanged", EventCallback.Factory.Create<LeftNavigationChangedEventArgs>(this, OnNavigationChanged));
        builder.AddComponentReferenceCapture(5, value => LeftNavigation = (LeftNavigation)value);
        builder.CloseComponent();

        builder.OpenComponent<PagesAndPreview.PagesAndPreview>(6);
        builder.AddComponentParameter(7, "BlazorWebApiCallNotificationReceived", EventCallback.Factory.Create<BlazorWebApiCallNotificationReceivedEventArgs>(this,
            e => WebViewCommands.HandleAppCommand(e.CommandName ?? string.Empty, e.CommandParameters!)));
        builder.AddComponentParameter(8, "ShowColumnViewClicked", EventCallback.Factory.Create<PreviewTopMultiBarShowColumnViewEventArgs>(this,
            e => CommandRouting.ShowPageContentColumnView(e.SelectedPageId)));
        builder.AddComponentParameter(9, "GeneratePageClicked", EventCallback.Factory.Create<PreviewTopMultiBarGeneratePageEventArgs>(this,
            () => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage)));
        builder.AddComponentParameter(10, "VorschauAnsichtClicked", EventCallback.Factory.Create<PreviewTopMultiBarVorschauPreviewEventArgs>(this,
            () => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowWebsiteLocalPreview)));
        builder.AddComponentParameter(11, "LiveAnsichtClicked", EventCallback.Factory.Create<PreviewTopMultiBarLivePreviewEventArgs>(this,
            () => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowWebsiteServerPreview)));
        builder.AddComponentReferenceCapture(12, value => PagesAndPreview = (PagesAndPreview.PagesAndPreview)value);
        builder.CloseComponent();

        addMainMenu<WebsiteOptionsMainMenu>(builder, 13, MenuItemKind.Websites);
        addMainMenu<SettingOptionsMainMenu>(builder, 14, MenuItemKind.Settings);
        addMainMenu<RecyclerMainComponent>(builder, 15, MenuItemKind.Recycler);
        addMainMenu<PublishingOptionsMainMenu>(builder, 16, MenuItemKind.Publish);
        addMainMenu<DeveloperOptionsMainMenu>(builder, 17, MenuItemKind.Developer);
        addMainMenu<ShopOptionsMainMenu>(builder, 18, MenuItemKind.Shop);
        addMainMenu<ProgramOptionsMainMenu>(builder, 19, MenuItemKind.Program);
        addMainMenu<HelpOptionsMainMenu>(builder, 20, MenuItemKind.Help);

        builder.OpenComponent<MainProgressControl>(21);
        builder.AddComponentReferenceCapture(22, value => _progress = (MainProgressControl)value);
        builder.CloseComponent();

        if (_loadingPanel != null)
        {
            builder.OpenComponent<DxLoadingPanel>(23);
            builder.AddComponentParameter(24, "ApplyBackgroundShading", true);
            builder.AddComponentParameter(25, "Visible", true);
            builder.AddComponentParameter(26, "Text", _loadingPanel.Text ?? "Laden…");
            builder.AddComponentParameter(27, "CssClass", "zp-loading-panel");
            builder.CloseComponent();

            if (_loadingPanel.CancelRequested != null)
            {
                builder.OpenElement(28, "a");
                builder.AddAttribute(29, "class", "zp-loading-cancel");
                builder.AddAttribute(30, "onclick", EventCallback.Factory.Create(this, _loadingPanel.CancelRequested));
                builder.AddContent(31, "Abbrechen");
                builder.CloseElement();
            }
        }

        builder.OpenComponent<MainUiTestBridge>(32);
        builder.AddComponentParameter(33, "LoadingText", _loadingPanel?.Text);
        builder.CloseComponent();

        builder.CloseElement();

        builder.OpenComponent<BlazoredToasts>(34);
        builder.CloseComponent();

        builder.OpenComponent<CascadingBlazoredModal>(35);
        builder.CloseComponent();
    }

    /// <summary>
    /// One main menu panel per navigation item (the pages have <see cref="PagesAndPreview"/>). Each
    /// is wrapped in its own region, so the inner sequence numbers repeat; the panels that change
    /// what the navigation shows ask for it to be rebuilt.
    /// </summary>
    private void addMainMenu<T>(RenderTreeBuilder builder, int sequence, MenuItemKind item) where T : MainComponentRootPanelsBase
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<T>(0);
        builder.AddComponentParameter(1, "ShowCloseButton", MainHost.Instance.Project.IsLoaded);
        builder.AddComponentParameter(2, "WantCloseMe", EventCallback.Factory.Create(this, () => LeftNavigation.Select(MenuItemKind.Pages)));
        if (item == MenuItemKind.Websites)
        {
            builder.AddComponentParameter(3, "WantLoadProject", EventCallback.Factory.Create<ZspFileOrDirectoryInfo>(this, path => LoadProject(Context.MainForm, path)));
        }
        if (item is MenuItemKind.Settings or MenuItemKind.Program)
        {
            builder.AddComponentParameter(4, "WantRebuildNavigationMainMenu", EventCallback.Factory.Create(this, () => LeftNavigation.Refresh()));
        }
        builder.AddComponentReferenceCapture(5, value => _mainMenus[item] = (MainComponentRootPanelsBase)value);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Shows the panel of the navigation's new section and hides the others. The first call (after
    /// the navigation's first render) also loads the website the window was started with, and tells
    /// when it was imported.
    /// </summary>
    private async Task OnNavigationChanged(LeftNavigationChangedEventArgs e)
    {
        foreach (var (item, panel) in _mainMenus)
        {
            await panel.SetVisible(item == e.Current);
        }
        await PagesAndPreview.SetVisibleSpecial(e.Current == MenuItemKind.Pages, e.Current, e.MenuChangeMode);

        if (e.IsFirstCall)
        {
            BuildPublishUIController.Instance.Initialize(null!, _progress);
            // Read once: a reload of the page must not open the start-up website again.
            var startUpWebsite = Context.Project.FileOrFolderPathToLoadWebProjectFrom;
            Context.Project.FileOrFolderPathToLoadWebProjectFrom = null!;
            await LoadProject(Context.MainForm, startUpWebsite);

            if (Context.Project.WantNotifyImport)
            {
                Context.Project.WantNotifyImport = false;
                await showWasImportedNotifyBar();
            }
        }
    }

    /// <summary>
    /// The window was started with an imported website: asks whether it came over correctly; "No"
    /// shows the import report.
    /// </summary>
    private Task showWasImportedNotifyBar() => NotifyBarService.ShowNotifyBar(new NotifyBarShowInfo
    {
        UniqueID = nameof(Resources.SR_WasImportedCorrectly),
        Text = Resources.SR_WasImportedCorrectly,
        ShowCloseButton = true,
        Button1Title = Resources.Str_Yes,
        Button1Click = () => NotifyBarService.HideNotifyBar(nameof(Resources.SR_WasImportedCorrectly)),
        Button2Title = Resources.Str_No,
        Button2Click = () =>
        {
            using (var reportForm = new ReportImportForm())
            {
                reportForm.ShowDialog(Context.MainForm);
            }
            return NotifyBarService.HideNotifyBar(nameof(Resources.SR_WasImportedCorrectly));
        }
    });

    /// <summary>
    /// The loading panel over the main page (<see cref="LoadingPanelShowHideGuard"/>): shown from the
    /// first show request to the last hide, with the text (and cancel link) of the latest request.
    /// </summary>
    private Task showLoadingPanel(LoadingPanelShowRequest request)
    {
        Context.Modals.MainIndexLoadingPanelShowCount++;
        _loadingPanel = request;
        return InvokeAsyncStateHasChanged();
    }

    private Task hideLoadingPanel()
    {
        if (--Context.Modals.MainIndexLoadingPanelShowCount == 0)
        {
            _loadingPanel = null;
        }
        return InvokeAsyncStateHasChanged();
    }

    /// <summary>
    /// Opens a website project in the main window, after the project's own login (if it has one).
    /// Returns false when the user cancelled or the project could not be opened.
    /// </summary>
    public async Task<bool> LoadProject(MainShellForm mainForm, ZspFileOrDirectoryInfo? fileOrFolderPath)
    {
        if (fileOrFolderPath == null) return false;

        var authentication = await ProjectOpenAuthenticationController.AuthenticateBeforeLoadAsync(Modal, fileOrFolderPath);
        if (!authentication.Success) return false;

        await CloseWebProject(false, true);

        MainHost.Instance.Project.Load(fileOrFolderPath);
        MainHost.Instance.Project.SettingsGeneral.CurrentUserSamName = authentication.UserSamName;
        // Set by the licensing (a changed licence changes what the pages hold): every page is built again.
        if (Context.Project.NeedInvalidateAllPageCodes)
        {
            MainHost.Instance.Project.DependencyManager.SetAllPagesDirty(
                "Web-Projekt wurde geladen und alle Seiten sollen erzwungen neu erstellt werden.",
                PageSetDirtyMode.AllProtocols);
        }
        Updating.HighLevelCheckDownloadLayout();
        Context.Communication.OnProjectLoaded.Raise(this, EventArgs.Empty);

        await PagesAndPreview.PageTreeFill();
        await LeftNavigation.Select(MenuItemKind.Pages);
        await InvokeAsyncStateHasChanged();
        return true;
    }

    /// <summary>
    /// Closes the open website project (if any) and empties the page tree.
    /// </summary>
    public async Task CloseWebProject(bool canCancel, bool sync)
    {
        WebProject project = MainHost.Instance.Project;
        if (!project.IsLoaded) return;

        if (sync)
        {
            await PagesAndPreview.PageTreeClear();
        }

        MainHost.Instance.ClearWebProject(null);
        Context.Communication.NotifyProjectClosed();
        await LeftNavigation.Select(MenuItemKind.Websites);

        await InvokeAsyncStateHasChanged();
    }

    /// <summary>
    /// The window is closing: the open project is closed and the window is told it may close.
    /// </summary>
    public async Task OnMainFormClosing()
    {
        try
        {
            await CloseWebProject(false, false);
        }
        finally
        {
            Context.ClosingHelper.NotifyCanClose();
        }
    }

    public Task InvokeAsyncStateHasChanged() => InvokeAsync(StateHasChanged);

    public void PerformUpdateUI(object? userState = null)
    {
        _ = InvokeAsync(StateHasChanged);
    }

    public void DoUpdateUI(UpdateUIInformation information) => PerformUpdateUI();

    public NorvoFen.Main.Pages.Models.WebPageCompactViewModel? GetCurrentSelectedPage() => PagesAndPreview?.GetCurrentSelectedPage();

    public Task PostMessageToInnerIFrame(string message, object data) =>
        PagesAndPreview?.PostMessageToInnerIFrame(message, data) ?? Task.CompletedTask;

    public void Dispose()
    {
        UICommandRoutingEngine.Current.RemoveTarget(CommandRouting);
    }
}
