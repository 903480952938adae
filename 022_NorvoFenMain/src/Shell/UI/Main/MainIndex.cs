using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.BusinessLogic;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.Shell.UI.Navigation;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.Shell.UI.Main;

#nullable enable

/// <summary>
/// The main page (rendered by <see cref="MainIndexRoot"/>): the left navigation and the pages with
/// their preview. It receives what the WinForms window sends (messages, actions, messages from
/// JavaScript) through the <see cref="MainFormContext"/> and hands them to its handlers in
/// Shell/UI/Main/BusinessLogic; the content operations reach the dialogs through it.
/// </summary>
public partial class MainIndex : LanteDex, IDisposable, IUpdateUI
{
    [Inject] private MainFormContext Context { get; set; } = null!;

    private MainIndexMessageFromWinFormsHandler? _fromWinForms;
    private MainIndexMessageFromJavaScriptHandler? _fromJavaScript;

    public LeftNavigation LeftNavigation { get; private set; } = null!;

    public PagesAndPreview.PagesAndPreview PagesAndPreview { get; private set; } = null!;

    public MainIndexUpdatingHandler Updating { get; private set; } = null!;

    public MainIndexCommandRoutingHandler CommandRouting { get; private set; } = null!;

    public MainShellFormWebViewCommandHandler WebViewCommands { get; private set; } = null!;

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

        UICommandRoutingEngine.Current.AddTarget(CommandRouting);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "zp-main-index");

        builder.OpenComponent<LeftNavigation>(2);
        builder.AddComponentReferenceCapture(3, value => LeftNavigation = (LeftNavigation)value);
        builder.CloseComponent();

        builder.OpenComponent<PagesAndPreview.PagesAndPreview>(4);
        builder.AddComponentReferenceCapture(5, value => PagesAndPreview = (PagesAndPreview.PagesAndPreview)value);
        builder.CloseComponent();

        builder.CloseElement();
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
        Context.Communication.OnProjectLoaded.Raise(this, EventArgs.Empty);

        await PagesAndPreview.PageTreeFill();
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
