/*
 * Code-behind for the internal lists and queues popup, hosted in a cascaded Blazored modal
 * instance. OK closes the modal with the results object as its data, and cancel goes through
 * SafeCancelAsync. A flag records whether either action ran, so that closing the popup another way
 * or disposing the component falls back to cancel.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.Project.UI.InternalLists.Content;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Modals;
using ZetaShortPaths;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Webbing.BuildingRendering;
using NorvoFen.RuntimeBusinessLogic.Webbing.Tabular;
using NorvoFen.RuntimeBusinessLogic.Webbing.Tabular.ReportListParts;

namespace NorvoFen.Main.Project.UI.InternalLists;

public sealed partial class InternalListsAndQueuesComponent : RalvenorComponentBase, IAsyncDisposable
{
    private InternalListsAndQueuesComponentModel Model { get; } = new();
    private InternalListsAndQueuesComponentResult results { get; } = new();

    private InternalListsPublishingContentComponent publishingComponent;
    private InternalListsRenderingContentComponent renderingComponent;
    private InternalListsPagesContentComponent pagesComponent;

    /// <summary>
    /// Set before the modal closes, so OnPopupClosed and DisposeAsync do not cancel a modal that OK
    /// or cancel has already ended.
    /// </summary>
    private bool didOkOrCancel;
    private bool _initiallyFilled;

    [CascadingParameter]
    private BlazoredModalInstance BlazoredModal { get; set; }

    private void updateUi()
    {
    }

    /// <summary>
    /// Its body runs once per component instance; later OnParametersSetAsync calls return at once.
    /// </summary>
    private void initiallyFill()
    {
        if (_initiallyFilled)
        {
            return;
        }

        _initiallyFilled = true;
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        initiallyFill();
        updateUi();
    }

    private async Task HidePopupCancel()
    {
        didOkOrCancel = true;
        await BlazoredModal.SafeCancelAsync();
    }

    private async Task HidePopupOK()
    {
        didOkOrCancel = true;
        await BlazoredModal.CloseAsync(ModalResult.Ok(results));
    }

    private async Task OnPopupClosed()
    {
        if (!didOkOrCancel)
        {
            await HidePopupCancel();
        }
    }

    /// <summary>
    /// Falls back to HidePopupCancel when the component is disposed before OK or cancel has run.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (!didOkOrCancel)
        {
            await HidePopupCancel();
        }
    }
}
