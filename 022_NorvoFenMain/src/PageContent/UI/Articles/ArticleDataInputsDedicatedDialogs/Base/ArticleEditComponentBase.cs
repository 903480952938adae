/*
 * Shared Blazor base for modal article-edit dialogs that guards the OK and cancel paths of a
 * Blazored modal. ValidateAndSubmitOkAsync validates the EditContext and only then runs the
 * caller's submit delegate through SubmitOkAsync, which blocks re-entry with a busy flag.
 * DidOkOrCancel records that the dialog has been finished, so a later popup close or disposal does
 * not cancel again. A subclass must attach validation-state tracking once its EditContext exists;
 * disposal detaches it.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Base;

using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.PageContent.Articles.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.Main.UI.Helper;

public abstract class ArticleEditComponentBase<TModel, TResult> : RalvenorComponentBase, IAsyncDisposable
    where TModel : ArticleEditComponentModelBase
    where TResult : ArticleEditComponentResultBase
{
    protected abstract TModel Model { get; }
    protected abstract TResult Results { get; }
    /// <summary>
    /// True when the model's article is a symlink or a target, or when the context says the article
    /// sits inside a symlink parent. Missing values count as false.
    /// </summary>
    protected bool IsSymlinkOrTargetArticle => (Model.Article?.IsSymlink ?? false) || (Model.Article?.IsTarget ?? false) || (Model.ContextInformation?.IsInsideSymlinkParent() ?? false);

    protected ValidationMessageStore? MessageStore;

    private bool _isValidationStateTrackingAttached;

    [Parameter]
    public WebArticle Article { get; set; } = default!;

    [Parameter]
    public long? FormFeldId { get; set; } = default!;

    [Parameter]
    public ArticleEditFormContextInformation ContextInformation { get; set; } = default!;

    protected EditContext EditContext { get; set; } = default!;

    protected bool HasValidationErrors { get; private set; }

    /// <summary>
    /// 	Helps with dectecting a second tap on "Abbrechen" or the Esc - Key
    /// </summary>
    protected bool DidOkOrCancel { get; set; }

    protected bool IsOkButtonBusy { get; private set; }

    [CascadingParameter]
    protected BlazoredModalInstance BlazoredModal { get; set; } = default!;

    protected async Task OnPopupClosed()
    {
        if (!DidOkOrCancel)
            await HidePopupCancel();
    }

    protected async Task HidePopupCancel()
    {
        DidOkOrCancel = true;
        await BlazoredModal.SafeCancelAsync();
    }

    /// <summary>
    /// Does nothing while a submit is running or before EditContext is set. A failed validation
    /// only notifies listeners and re-renders, so the messages appear.
    /// </summary>
    protected async Task ValidateAndSubmitOkAsync(Func<Task> submitOkAsync)
    {
        if (IsOkButtonBusy)
            return;

        var editContext = EditContext;
        if (editContext == null)
            return;

        if (editContext.Validate())
            await SubmitOkAsync(submitOkAsync);
        else
        {
            editContext.NotifyValidationStateChanged();
            await InvokeAsync(StateHasChanged);
        }
    }

    protected async Task SubmitOkAsync(Func<Task> submitOkAsync)
    {
        if (IsOkButtonBusy)
            return;

        IsOkButtonBusy = true;

        try
        {
            await submitOkAsync.Invoke();
        }
        finally
        {
            // Once the dialog has been closed through OK or cancel, the busy flag stays set, so OK
            // cannot fire again. Otherwise it is cleared even when the delegate throws.
            if (!DidOkOrCancel)
                IsOkButtonBusy = false;
        }
    }

    /// <summary>
    /// Subscribes only once per component and seeds HasValidationErrors from the current messages.
    /// The handler reads the EditContext property, not the context passed in here.
    /// </summary>
    protected void AttachValidationStateTracking(EditContext editContext)
    {
        if (_isValidationStateTrackingAttached)
            return;

        editContext.OnValidationStateChanged += HandleValidationStateChanged;
        HasValidationErrors = editContext.GetValidationMessages().Any();
        _isValidationStateTrackingAttached = true;
    }

    private void HandleValidationStateChanged(object? sender, ValidationStateChangedEventArgs args)
    {
        HasValidationErrors = EditContext?.GetValidationMessages().Any() ?? false;
        InvokeAsync(StateHasChanged);
    }

    public async ValueTask DisposeAsync()
    {
        if (EditContext != null && _isValidationStateTrackingAttached)
        {
            EditContext.OnValidationStateChanged -= HandleValidationStateChanged;
            _isValidationStateTrackingAttached = false;
        }

        // Disposing a dialog that was never finished cancels the modal.
        if (!DidOkOrCancel)
            await HidePopupCancel();
    }
}
