/*
 * Runs a modal dialog that edits a web container's CSS class and inline CSS. On the first
 * parameter set it copies the container's values into a form model and builds an EditContext. OK
 * trims the values back onto the container and stores it; any exception becomes a validation
 * message on the CSS class field and the dialog stays open. Cancel, the modal's own close button
 * and disposal without a button press all go through the cancel path, which resets the container's
 * live-changing state once. A helper extension opens the dialog and returns its modal result.
 */
using System.Linq;
using System.Threading.Tasks;

namespace NorvoFen.Main.PageContent.UI.Containers.Edit;

using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Containers.Edit;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.Main.PageContent.Articles.Common.LiveChanging;

/// <summary>
/// Component for editing containers
/// </summary>
public sealed partial class ContainerEditComponent : RalvenorComponentBase, IAsyncDisposable
{
    [Parameter]
    public WebContainer? Container { get; set; }

    private readonly ContainerEditComponentModel model = new();

    [CascadingParameter]
    private BlazoredModalInstance? BlazoredModal { get; set; }

    private EditContext? editContext;
    private ValidationMessageStore? messageStore;
    private DevExpress.Blazor.DxTextBox? cssClassTextBox;
    private bool didOkOrCancel = false;
    private bool didResetLiveChanging = false;
    /// <summary>
    /// True when the container is a symlink or a target; false when Container is null.
    /// </summary>
    private bool isSymlinkOrTarget => Container?.IsSymlink == true || Container?.IsTarget == true;
    private bool initiallyFilled = false;
    private const string formId = "ContainerEditForm";

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        // Parameters can be set again on later renders, and without this guard the container's
        // values would overwrite what the user has already typed.
        if (initiallyFilled)
        {
            return;
        }

        initiallyFilled = true;

        if (Container == null)
        {
            throw new InvalidOperationException("Container ist null.");
        }

        // Null values become empty strings so the Trim calls in HidePopupOK cannot fail on them.
        model.CssClass = Container.CssClass ?? string.Empty;
        model.InlineCss = Container.InlineCss ?? string.Empty;

        if (editContext == null)
        {
            // The handler subscribed here is removed again in DisposeAsync.
            editContext = new EditContext(model);
            editContext.OnValidationRequested += HandleValidationRequested;
            messageStore = new ValidationMessageStore(editContext);
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The text box reference is only filled after rendering, so focusing waits for the first
        // render and is not repeated afterwards.
        if (firstRender && cssClassTextBox != null)
        {
            await cssClassTextBox.FocusAsync();
        }

        await base.OnAfterRenderAsync(firstRender);
    }

    private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
    {
        // Clears the messages added by a failed save, so they do not stay on the form once it is
        // validated again.
        messageStore?.Clear();
    }

    async Task HidePopupOK()
    {
        try
        {
            if (Container == null)
            {
                throw new InvalidOperationException("Container ist null.");
            }

            Container.CssClass = model.CssClass.Trim();
            Container.InlineCss = model.InlineCss.Trim();
            Container.Store(StoreInformation.All);
        }
        catch (ValidationException ex)
        {
            // A validation failure is shown against the CSS class field and the method returns,
            // leaving the dialog open for correction.
            messageStore?.Add(() => model.CssClass, ex.Message);
            editContext?.NotifyValidationStateChanged();
            return;
        }
        catch (Exception ex)
        {
            // Other failures are also reported to the host, then shown in the form in the same
            // way.
            MainHost.Instance.NotifyAboutException(ex);
            messageStore?.Add(() => model.CssClass, ex.Message);
            editContext?.NotifyValidationStateChanged();
            return;
        }

        // Set only after a successful store, so a failed save still leaves closing to the cancel
        // path.
        didOkOrCancel = true;
        await BlazoredModal.CloseAsync(ModalResult.Ok());
    }

    async Task HidePopupCancel()
    {
        // Set before cancelling so that OnPopupClosed or DisposeAsync, running as the modal
        // closes, do not cancel a second time.
        didOkOrCancel = true;
        resetLiveChanging();
        await BlazoredModal.SafeCancelAsync();
    }

    async Task OnPopupClosed()
    {
        if (didOkOrCancel)
        {
            // Already closed using OK or Cancel button.
            return;
        }

        // User clicked on close button
        await HidePopupCancel();
    }

    public async ValueTask DisposeAsync()
    {
        if (editContext is not null)
        {
            editContext.OnValidationRequested -= HandleValidationRequested;
        }

        // If the component is disposed without OK or Cancel having run, it is still cancelled so
        // live changes are reset.
        if (didOkOrCancel)
        {
            return;
        }

        await HidePopupCancel();
    }

    private void resetLiveChanging()
    {
        // The flag makes the reset run at most once, whichever of the cancel routes reaches it
        // first.
        if (didResetLiveChanging)
        {
            // Already resetted.
            return;
        }

        didResetLiveChanging = true;

        // The reset is scoped to this container by its ID, or 0 when Container is null, and the
        // Container context type.
        new ControlValueLiveChangingController().HandleWantReset(
            new LiveChangingContext()
            {
                ContextID = Container?.ID ?? 0,
                ContextType = LiveChangingContextType.Container
            }
        );
    }
}

/// <summary>
/// Form data for the dialog; it is filled from the container and written back only on a successful
/// OK.
/// </summary>
internal sealed class ContainerEditComponentModel
{
    /// <summary>
    /// CSS-Klasse des Containers, nicht der Inhalte.
    /// </summary>
    public string CssClass { get; set; } = string.Empty;

    /// <summary>
    /// Inline-CSS des containers, nicht der Inhalte.
    /// </summary>
    public string InlineCss { get; set; } = string.Empty;
}

internal static class ContainerEditComponentHelper
{
    public static async Task<ModalResult> ShowContainerEditComponent(this IModalService modal, WebContainer container)
    {
        return await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var modalOptions = new ModalOptions()
            {
                UseCustomLayout = true,
            };

            var parameters = new ModalParameters();
            // The parameter name must match the component's Container property for the modal to
            // pass the value in.
            parameters.Add("Container", container);

            // The title is empty and a custom layout is used, so the component draws its own
            // frame.
            var modalForm = modal.Show<ContainerEditComponent>(string.Empty, parameters, modalOptions);

            var result = await modalForm.Result;
            return result;
        });
    }
}
