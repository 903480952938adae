/*
 * Modal dialog for editing a file asset's properties, opened through the
 * `ShowEditFilePropertiesComponent` extension. The extension shows the dialog with Blazored.Modal
 * inside `ModalRefCountGuard` and awaits its result. When parameters are set, the dialog builds
 * one `EditContext` over `Model`, with a validation handler that clears old messages. OK closes
 * with `results` as the payload, and cancel uses `SafeCancelAsync`. `didOkOrCancel` lets a
 * popup-closed event or disposal cancel the modal only when neither button already closed it, so
 * the awaiting caller still receives a result.
 */
using System.Diagnostics.CodeAnalysis;

using Blazored.Modal;
using Blazored.Modal.Services;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Files.Edit.Content;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;

namespace NorvoFen.Main.MainMaui.Components.Files.Edit;

#pragma warning disable S1200 // Classes should not be coupled to too many other classes
public sealed partial class EditFilePropertiesComponent: RalvenorComponentBase, IAsyncDisposable
#pragma warning restore S1200 // Classes should not be coupled to too many other classes
{
    [Parameter]
    public int FileAssetId { get; set; }

    [Inject]
    private MainFormContext Context { get; set; } = null!;

    private EditFilePropertiesComponentModel Model { get; } = new();

    [CascadingParameter]
    private BlazoredModalInstance BlazoredModal { get; set; } = default!;

    /// <summary>
    /// This object is the payload of `ModalResult.Ok` when OK is chosen.
    /// </summary>
    private readonly EditFilePropertiesComponentResult results = new();

    private EditContext editContext = null!;
    private ValidationMessageStore messageStore = null!;
    /// <summary>
    /// Set before any close is awaited, so that `OnPopupClosed` and `DisposeAsync` skip the
    /// fallback cancel once a button has closed the dialog.
    /// </summary>
    private bool didOkOrCancel;

    private int activeTabIndex;
	private EditFilePropertiesNameComponent nameComponent = null!;
    private EditFilePropertiesOutputComponent outputComponent = null!;
	private EditFilePropertiesFileComponent fileComponent = null!;
	private EditFilePropertiesAdvancedComponent advancedComponent = null!;

    private const string formId = "FileAssetEditForm";

	private void updateUi()
	{
	}

    private void initiallyFill()
    {
    }

    /// <summary>
    /// The base call runs first. `initiallyFill` and `updateUi` run on every parameter update, but
    /// the `EditContext` is built only once so that re-renders do not add duplicate validation
    /// subscriptions or message stores.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync().ConfigureAwait(true);

        initiallyFill();
        updateUi();

        if (editContext == null)
        {
            editContext = new EditContext(Model);
            editContext.OnValidationRequested += HandleValidationRequested;
            messageStore = new ValidationMessageStore(editContext);
        }
    }

    void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
    {
        try
        {
            // Each validation request starts from an empty message store, so messages from an
            // earlier submit do not linger.
            messageStore?.Clear();
        }
        catch (Exception ex)
        {
            // Exceptions are reported to the host instead of propagating out of the event handler.
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    private async Task HidePopupOK()
    {
        didOkOrCancel = true;
        await BlazoredModal.CloseAsync(ModalResult.Ok(results)).ConfigureAwait(true);
    }

    private async Task HidePopupCancel()
    {
        didOkOrCancel = true;
        await BlazoredModal.SafeCancelAsync().ConfigureAwait(true);
    }

    /// <summary>
    /// Closing the popup by any route other than the buttons is treated as a cancel, so the
    /// caller's awaited result completes.
    /// </summary>
    private async Task OnPopupClosed()
    {
        if (!didOkOrCancel)
        {
            await HidePopupCancel().ConfigureAwait(true);
        }
    }

    /// <summary>
    /// Disposal applies the same fallback cancel, in case the component goes away before OK or
    /// cancel ran.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (!didOkOrCancel)
        {
            await HidePopupCancel().ConfigureAwait(true);
        }
    }        
}

public static class EditFilePropertiesComponentHelper
{
    /// <summary>
    /// Opens the dialog with a custom layout and an empty title, passes the file asset id as a
    /// parameter, and returns the modal's result through `ModalRefCountGuard`.
    /// </summary>
    public static async Task<ModalResult> ShowEditFilePropertiesComponent(
            this IModalService modal,
            int fileAssetId)
    {
        var retVal = await ModalRefCountGuard.GuardCallAsync(
            async () =>
            {
                var options = new ModalOptions
                {
                    UseCustomLayout = true
                };

                var paras = new ModalParameters();
                { paras.Add(nameof(EditFilePropertiesComponent.FileAssetId), fileAssetId); }

                var msg = modal.Show<EditFilePropertiesComponent>(string.Empty, paras, options);
                var result = await msg.Result.ConfigureAwait(true);
                return result;
            });
        return retVal;
    }
}

// -----------------------------------------------------------------------------

public sealed class EditFilePropertiesComponentModel
{
    /// <summary>
    /// Nullable because the model exists before any asset is loaded; the dialog's `EditContext` is
    /// bound to this model.
    /// </summary>
    public WebFileAsset? FileAsset { get; set; }
}

public sealed class EditFilePropertiesComponentResult
{
}
