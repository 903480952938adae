/*
 * Renders an information line with a clickable info icon and a button that opens the server
 * dashboard. Nothing is rendered while Model is null. The icon queues the "Server-Backend" online
 * command, and the button queues the backend dashboard in Backup mode, both on the host's idle
 * queue.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.ServerBackend;
using NorvoFen.RuntimeBase.Replace;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Statistics.Online;
namespace NorvoFen.Main.MainMaui.Components.Websites.Configuration.Content;

public sealed class ConfigureWebProjectServerComponent : RalvenorComponentBase
{
    /// <summary>
    /// Set on the first pass through checkFillModel, so that method's body runs only once per
    /// component instance.
    /// </summary>
    private bool _modelFilled;

    [Inject]
    private MainFormContext Context { get; set; }

    [Parameter]
    public ConfigureWebProjectComponentModel Model { get; set; }

    [Parameter]
    public ConfigureWebProjectComponentResult ModalResults { get; set; }

    protected override async Task OnInitializedAsync()
    {
        updateUi();
        await base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        checkFillModel();
    }

    /// <summary>
    /// Runs after the base parameter handling on every parameter set, but returns at once after the
    /// first call.
    /// </summary>
    private void checkFillModel()
    {
        if (_modelFilled) return;
        _modelFilled = true;
        var online = MainHost.Instance.Project;
        updateUi();
    }

    public void StoreModel()
    {
        var online = MainHost.Instance.Project;
    }

    public void CheckIsValid(ValidationMessageStore validationMessages)
    {

    }

    private void updateUi()
    {
    }

    public void SaveChanges()
    {
    }

    private void ShowServerBackendInformation()
    {
        // Queued on the host's idle queue instead of running inside the click handler; the command
        // gets a null argument.
        MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'Server-Backend'.", () =>
        {
            MainHost.Instance.ExecuteOnlineCommand("Server-Backend", null);
        });

    }


    private void OpenServerBackend()
    {
        MainHost.Instance.IdleQueueProcessor.Add("Show Server-Backend'.", () =>
        {
            // Opens the dashboard in its Backup mode.
            ServerBackendDashboardShower.ShowDashboard(ServerBackendDashboardShower.Mode.Backup);
        });
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Without a model, the component renders nothing, not even the dashboard button.
        if (Model == null) return;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "pb-3");
        builder.AddMarkupContent(2, "\n\t\tKonfigurieren Sie weitere Einstellungen Ihrer Website online im Browser. ");
        builder.OpenElement(3, "i");
        builder.AddAttribute(4, "class", "ps-1 text-info bi bi-info-circle zp-info-icon");
        builder.AddAttribute(5, "title", "Weitere Informationen");
        builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowServerBackendInformation));
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "pb-3");
        builder.OpenElement(9, "button");
        builder.AddAttribute(10, "type", "button");
        builder.AddAttribute(11, "class", "btn btn-primary");
        builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenServerBackend));
        builder.AddContent(13, "Server-Dashboard anzeigen");
        builder.CloseElement();
        builder.CloseElement();
    }
}
