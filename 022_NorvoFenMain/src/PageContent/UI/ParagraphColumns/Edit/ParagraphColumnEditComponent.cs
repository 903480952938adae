/*
 * Edits a paragraph column's CSS class and inline CSS in a Blazored modal. On the first parameter
 * set it copies the column's values into a form model and builds an EditContext with a message
 * store. OK trims the values, writes them back, stores the column and closes with Ok. Any
 * exception during that save becomes a message on the CSS class field and leaves the dialog open.
 * Cancel, the popup's own close, and disposal without a prior choice all go through
 * HidePopupCancel, which requests a live-changing reset once.
 */
#nullable enable

using Blazored.Modal;
using Blazored.Modal.Services;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.LiveChanging;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.Main.PageContent.UI.ParagraphColumns.Edit;

public sealed partial class ParagraphColumnEditComponent
	: RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Working copy of the two fields; the column itself changes only when OK succeeds.
	/// </summary>
	private readonly ParagraphColumnEditComponentModel model = new();

	private EditContext? editContext;
	private ValidationMessageStore? messageStore;
	private DxTextBox? cssClassTextBox;
	/// <summary>
	/// Set by a successful OK or by cancel, so OnPopupClosed and DisposeAsync don't cancel a second
	/// time.
	/// </summary>
	private bool didOkOrCancel;
	/// <summary>
	/// Makes resetLiveChanging request the reset at most once per component instance.
	/// </summary>
	private bool didResetLiveChanging;
	/// <summary>
	/// Fills the model only on the first parameter set, so later re-renders don't overwrite what
	/// the user typed.
	/// </summary>
	private bool initiallyFilled;
	private const string formId = "ParagraphColumnEditForm";

	[Parameter]
	public WebParagraphColumn? ParagraphColumn { get; set; }

	[CascadingParameter]
	BlazoredModalInstance BlazoredModal { get; set; } = default!;

	/// <summary>
	/// A null column counts as neither symlink nor target, so this yields false.
	/// </summary>
	private bool isSymlinkOrTarget
	{
		get
		{
			return ((ParagraphColumn?.IsSymlink ?? false)
				|| (ParagraphColumn?.IsTarget ?? false));
		}
	}

	////////////////////////////////////////////////////////////////////////////

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		if (initiallyFilled == true)
		{
			return;
		}

		initiallyFilled = true;

		if (ParagraphColumn == null)
		{
			throw new InvalidOperationException("Spalte ist null.");
		}

		// Null values become empty strings so the Trim calls in HidePopupOK never see null.
		model.CssClass = ParagraphColumn.CssClass ?? string.Empty;
		model.InlineCss = ParagraphColumn.InlineCss ?? string.Empty;

		// The EditContext and its message store are created once and stay tied to the same model
		// instance.
		if (editContext == null)
		{
			editContext = new EditContext(model);
			editContext.OnValidationRequested += HandleValidationRequested;
			messageStore = new ValidationMessageStore(editContext);
		}
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		// The text box reference exists only after rendering, so focus is set on the first render
		// and only if the reference was assigned.
		if ((firstRender == true)
			&& (cssClassTextBox != null))
		{
			await cssClassTextBox.FocusAsync();
		}

		await base.OnAfterRenderAsync(firstRender);
	}

	private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
	{
		// Clears messages from an earlier failed save whenever validation is requested again.
		messageStore?.Clear();
	}

	private async Task HidePopupOK()
	{
		try
		{
			if (ParagraphColumn == null)
			{
				throw new InvalidOperationException("Spalte ist null.");
			}

			// Surrounding whitespace is removed before saving, e.g. "  box " is stored as "box".
			ParagraphColumn.CssClass = model.CssClass.Trim();
			ParagraphColumn.InlineCss = model.InlineCss.Trim();
			ParagraphColumn.Store(StoreInformation.All);
		}
		catch (NorvoFen.RuntimeBase.App.ValidationException ex)
		{
			// The save error is shown under the CSS class field; didOkOrCancel stays false so the
			// dialog remains usable.
			messageStore?.Add(() => model.CssClass, ex.Message);
			editContext?.NotifyValidationStateChanged();
			return;
		}
		catch (Exception ex)
		{
			// Unexpected errors are also reported to the host before being shown like validation
			// errors.
			MainHost.Instance.NotifyAboutException(ex);
			messageStore?.Add(() => model.CssClass, ex.Message);
			editContext?.NotifyValidationStateChanged();
			return;
		}

		// Reached only after Store succeeded.
		didOkOrCancel = true;

		await BlazoredModal.CloseAsync(ModalResult.Ok());
	}

	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;
		// Live changes are reset before the modal is cancelled.
		resetLiveChanging();
		await BlazoredModal.SafeCancelAsync();
	}

	private async Task OnPopupClosed()
	{
		// A close that came neither from OK nor from cancel is treated as cancel.
		if (didOkOrCancel == false)
		{
			await HidePopupCancel();
		}
	}

	public async ValueTask DisposeAsync()
	{
		if (editContext != null)
		{
			editContext.OnValidationRequested -= HandleValidationRequested;
		}

		// Disposal without an explicit choice also runs the cancel path.
		if (didOkOrCancel == false)
		{
			await HidePopupCancel();
		}
	}

	private void resetLiveChanging()
	{
		if (didResetLiveChanging == true)
		{
			return;
		}

		didResetLiveChanging = true;
		// The reset targets the ParagraphColumn context with the column's ID, or 0 when the column
		// is null.
		new ControlValueLiveChangingController()
			.HandleWantReset(
				new LiveChangingContext()
				{
					ContextID = ParagraphColumn?.ID ?? 0,
					ContextType = LiveChangingContextType.ParagraphColumn,
				});
	}
}
