/*
 * Modal dialog that edits one tabular data row. Parameters are copied into a model on each
 * parameter set, and an edit context over that model is created once. When the form asks for
 * validation, the content component checks and saves its values, and a copy of the cell values is
 * stored as the result. OK closes the modal with that result. Cancel, an unexpected popup close,
 * or disposal without a prior OK or cancel all close it as cancelled.
 */
using System.Linq.Expressions;

using Blazored.Modal;
using Blazored.Modal.Services;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.DataEditing.Content;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

#pragma warning disable BL0005 // Component parameter should not be set outside of its component.

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.DataEditing;

public sealed partial class TabularDataEditingComponent : RalvenorComponentBase, IAsyncDisposable {
	[Inject]
	private MainFormContext Context { get; set; } = null!;
	private TabularDataEditingComponentModel Model { get; } = new();
	private EditContext? editContext;
	private ValidationMessageStore? messageStore;
	/// <summary>
	/// Filled on each validation request and handed back as the OK result.
	/// </summary>
	private readonly TabularDataEditingComponentResult results = new();
	private TabularDataEditingContentComponent? contentComponent;

	/// <summary>
	/// The current column definitions
	/// </summary>
	[Parameter]
	public List<TabularDataColumnModel> Columns { get; set; } = null!;

	/// <summary>
	/// The current item result. Changes will be saved immediately (unless the user presses cancel later).
	/// </summary>
	[Parameter]
	public List<TabularDataCellModel> Row { get; set; } = null!;

	/// <summary>
	/// Blazored support, automatically provided.
	/// </summary>
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = null!;

	/// <summary>
	/// Set by OK or cancel so the close and dispose paths do not cancel a second time.
	/// </summary>
	private bool didOkOrCancel;
	private const string formId = "TabularDataEditingForm";

	private void updateUi() {
	}

	private void initiallyFill() {
	}

	/// <inheritdoc />
	protected override async Task OnParametersSetAsync() {
		await base.OnParametersSetAsync();
		// Null parameters become empty lists, so the model never holds null after this.
		Model.Columns = Columns ?? [];
		Model.Row = Row ?? [];
		initiallyFill();
		updateUi();

		// The edit context is built only once; rebuilding it on every parameter set would
		// subscribe the handler again and drop the message store.
		if (editContext is null) {
			editContext = new EditContext(Model);
			editContext.OnValidationRequested += HandleValidationRequested;
			messageStore = new ValidationMessageStore(editContext);
		}
	}

	private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args) {
		try {
			// Clearing first keeps messages from an earlier attempt from blocking this one.
			messageStore?.Clear();

			contentComponent?.CheckIsValid(messageStore);

			// Saving comes after the check, and the copy below is taken after saving, so the
			// result holds the saved values.
			contentComponent?.SaveChanges();

			// Only Value is copied into fresh cell models. Example: a row of three cells gives a
			// three-element array holding their values.
			results.Row = Model.Row?.Select(r => new TabularDataCellModel { Value = r.Value }).ToArray() ?? [];
		} catch (Exception ex) {
			LogAndTraceHelper.LogError(ex);
			// Records the exception text in the store, so validation fails and shows that message.
			messageStore?.Add(() => Model, ex.Message);
		}
	}

	private async Task HidePopupOK() {
		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok(results));
	}

	private async Task HidePopupCancel() {
		didOkOrCancel = true;

		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Handles the popup being closed some other way, such as from its own close button, by
	/// treating it as cancel.
	/// </summary>
	private async Task OnPopupClosed() {
		if (!didOkOrCancel) {
			await HidePopupCancel();
		}
	}

	/// <inheritdoc />
	public async ValueTask DisposeAsync() {
		// failsafe, if popup closing doesn't work for some reason
		if (!didOkOrCancel) {
			await HidePopupCancel();
		}
	}

	private async Task OnNeedUpdateUi() {
		updateUi();

		await Task.CompletedTask;
	}
}
