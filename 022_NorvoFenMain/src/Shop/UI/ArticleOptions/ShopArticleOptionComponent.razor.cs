/*
 * Runs a modal dialog that edits one shop article option: its per-language name, its selected
 * legal entity, and its ordered values, which are shown in a DevExpress grid. OnParametersSet
 * builds the edit model once through the coordinator and keeps a clone as the baseline for
 * detecting changes. Creating, editing, deleting and reordering values goes straight through the
 * coordinator or a nested value dialog. Option-level edits are applied and stored only in
 * SaveAndCloseAsync. fillValues reloads the rows and restores the selection, then sets a flag that
 * OnAfterRenderAsync uses to focus the grid row after the next render.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using CurrieTechnologies.Razor.SweetAlert2;
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Services.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.UI.ArticleOptions;

public sealed partial class ShopArticleOptionComponent : RalvenorComponentBase, IAsyncDisposable {
	private DxGrid? grid;
	private Exception? loadException;
	/// <summary>
	/// Set by CloseAsync so that OnPopupClosed and DisposeAsync do not close the modal a second
	/// time.
	/// </summary>
	private bool didOkOrCancel;
	/// <summary>
	/// Set before loading is tried, so a failed load is not retried and later parameter updates
	/// never rebuild the edit model.
	/// </summary>
	private bool initialized;
	/// <summary>
	/// While IsNewModel is true, value operations leave this false, so for a new option only
	/// SaveAndCloseAsync sets it.
	/// </summary>
	private bool hasSavedChanges;
	private bool isSaving;
	private bool focusSelectedAfterRender;

	private List<ShopArticleOptionValueComponentRow> values = new();
	/// <summary>
	/// Holds the grid's multi-selection; selectedRows prefers it over selectedValueRow whenever it
	/// is non-null, even when it is empty.
	/// </summary>
	private IReadOnlyList<object>? selectedValueItems;
	private ShopArticleOptionEditModel? editModel;
	/// <summary>
	/// Baseline snapshot taken at load and after each store; hasUnsavedDraftChanges compares the
	/// edit model against it.
	/// </summary>
	private ShopArticleOptionEditModel? originalEditModel;
	private ShopArticleOptionValueComponentRow? selectedValueRow;

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = null!;

	[Inject]
	private IModalService Modal { get; set; } = null!;

	[Parameter]
	public ShopArticleModel? Article { get; set; }

	[Parameter]
	public ShopArticleOptionModel? Option { get; set; }

	[Parameter]
	public bool IsNewModel { get; set; }

	[Parameter]
	public string? Caption { get; set; }

	/// <summary>
	/// Reads the host's shop context on every access and throws if there is none, so every
	/// coordinator call fails the same way.
	/// </summary>
	private RuntimeBusinessLogic.Shop.Infrastructure.ShopContext shopContext {
		get {
			RuntimeBusinessLogic.Shop.Infrastructure.ShopContext? context = MainHost.Instance.ShopContext;

			if (context is null) {
				throw new InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");
			}

			return context;
		}
	}

	/// <summary>
	/// A new coordinator is built on each access, so no state is carried between its calls.
	/// </summary>
	private ShopArticleOptionsEditCoordinator coordinator => new ShopArticleOptionsEditCoordinator(shopContext);

	private string popupCaption => Caption ?? (IsNewModel ? "Artikeloption anlegen" : "Artikeloption bearbeiten");

	/// <summary>
	/// With no edit model the lifted comparison null &gt; 1 is false, so the selector stays hidden.
	/// </summary>
	private bool showLegalEntitySelector => editModel?.LegalEntities.Count > 1 && !new ShopSettingsController(shopContext).CalculatedUseSimpleOnlineShop;

	/// <summary>
	/// Changing the legal entity reloads the value rows, which fillValues loads using the edit
	/// model's selected language code.
	/// </summary>
	private int? selectedLegalEntityId {
		get => editModel?.SelectedLegalEntityId;
		set {
			if (editModel is null) {
				return;
			}

			editModel.SelectedLegalEntityId = value;
			fillValues();
		}
	}

	private string selectedName {
		get => editModel?.SelectedName() ?? string.Empty;
		set => editModel?.SetSelectedName(value);
	}

	/// <summary>
	/// Editing needs exactly one selected row, while deleting accepts one or more; neither is
	/// allowed during a save.
	/// </summary>
	private bool canEditValue => selectedRows.Count == 1 && !isSaving;
	private bool canDeleteValues => selectedRows.Count > 0 && !isSaving;

	/// <summary>
	/// Any exception thrown by ValidateOption counts as not storable; it is swallowed and never
	/// shown.
	/// </summary>
	private bool canStore {
		get {
			if (Option is null || editModel is null) {
				return false;
			}

			try {
				this.coordinator.ValidateOption(editModel);
				return true;
			} catch {
				return false;
			}
		}
	}

	/// <summary>
	/// Only the legal entity id and the name dictionary are compared, through
	/// optionEditModelsEqual.
	/// </summary>
	private bool hasUnsavedDraftChanges =>
		editModel is not null &&
		originalEditModel is not null &&
		!optionEditModelsEqual(editModel, originalEditModel);

	/// <summary>
	/// If selectedValueItems is null, this falls back to the single focused row, or to an empty
	/// list when no row is focused.
	/// </summary>
	private IReadOnlyList<ShopArticleOptionValueComponentRow> selectedRows =>
		selectedValueItems?.OfType<ShopArticleOptionValueComponentRow>().ToList() ??
		(selectedValueRow is not null ? new[] { selectedValueRow }.ToList() : new List<ShopArticleOptionValueComponentRow>());

	private IReadOnlyList<LegalEntityOption> legalEntityOptions =>
		editModel?.LegalEntities.Select(entity => new LegalEntityOption(entity.SelectedLegalEntityText(), entity.Id)).ToArray() ??
		Array.Empty<LegalEntityOption>();

	/// <summary>
	/// Missing parameters or coordinator failures are stored in loadException instead of being
	/// thrown out of the lifecycle method.
	/// </summary>
	protected override void OnParametersSet() {
		base.OnParametersSet();

		if (initialized) {
			return;
		}

		initialized = true;

		try {
			if (Article is null) {
				throw new InvalidOperationException("Es wurde kein Artikel übergeben.");
			}

			if (Option is null) {
				throw new InvalidOperationException("Es wurde keine Artikeloption übergeben.");
			}

			this.editModel = this.coordinator.CreateOptionEditModel(Option);
			// The clone copies the list and the dictionary, so edits made through editModel do not
			// change the baseline.
			this.originalEditModel = clone(this.editModel);
			this.fillValues();
		} catch (Exception ex) {
			this.loadException = ex;
		}
	}

	/// <summary>
	/// Focusing waits until after rendering because the grid reference is only set once the grid
	/// has rendered.
	/// </summary>
	protected override async Task OnAfterRenderAsync(bool firstRender) {
		await base.OnAfterRenderAsync(firstRender);

		if (!this.focusSelectedAfterRender) {
			return;
		}

		this.focusSelectedAfterRender = false;
		this.focusSelectedRow();
	}

	/// <summary>
	/// The selection is restored in this order: the preferred model, matched by reference or by Id;
	/// then the previously selected row's key; then the first row. For example, after the selected
	/// row is deleted no key matches, so the first row is selected. An empty list leaves no
	/// selection and requests no focus.
	/// </summary>
	private void fillValues(ShopArticleOptionValueModel? preferredModel = null) {
		if (Option is null) {
			this.values = new();
			this.selectedValueRow = null;
			this.selectedValueItems = Array.Empty<object>();
			return;
		}

		this.values = this.coordinator.LoadValues(Option, editModel?.SelectedLanguageCode())
			.Select(viewModel => new ShopArticleOptionValueComponentRow(viewModel))
			.ToList();

		this.selectedValueRow = preferredModel is not null ?
			this.values.FirstOrDefault(row => ReferenceEquals(row.ViewModel.Model, preferredModel) || row.ViewModel.Model.Id == preferredModel.Id) :
			this.values.FirstOrDefault(row => row.Key == this.selectedValueRow?.Key) ??
			this.values.FirstOrDefault();

		// Covers the case where a preferred model was given but no row matched it.
		if (this.selectedValueRow is null) {
			this.selectedValueRow = this.values.FirstOrDefault();
		}

		this.selectedValueItems = this.selectedValueRow is null ? Array.Empty<object>() : [this.selectedValueRow];
		this.focusSelectedAfterRender = this.selectedValueRow is not null;
	}

	/// <summary>
	/// Ignores items that are not rows and refocusing of the row that is already selected, which
	/// avoids needless re-renders.
	/// </summary>
	private async Task OnFocusedValueRowChanged(GridFocusedRowChangedEventArgs args) {
		if (args.DataItem is not ShopArticleOptionValueComponentRow row || row.Key == this.selectedValueRow?.Key) {
			return;
		}

		this.selectedValueRow = row;
		this.selectedValueItems = new[] { row };

		await InvokeAsync(StateHasChanged);
	}

	private async Task OnValueRowDoubleClick(GridRowClickEventArgs args) {
		if (args.Grid.GetDataItem(args.VisibleIndex) is not ShopArticleOptionValueComponentRow row) {
			return;
		}

		this.selectedValueRow = row;
		this.selectedValueItems = new[] { row };

		await this.EditSelectedValueAsync();
	}

	/// <summary>
	/// The coordinator creates the model before the dialog opens; the grid reloads with that model
	/// selected only if the dialog reports saved changes.
	/// </summary>
	private async Task NewValueAsync() {
		if (Option is null) {
			return;
		}

		ShopArticleOptionValueModel model = this.coordinator.CreateValue(Option);
		var result = await ShopArticleOptionValueComponentHelper.ShowShopArticleOptionValueComponent(Modal, Option, model, true, "Wert anlegen");

		if (result?.SavedChanges == true) {
			if (!IsNewModel) {
				hasSavedChanges = true;
			}
			this.fillValues(model);
		}

		await InvokeAsync(StateHasChanged);
	}

	private async Task EditSelectedValueAsync() {
		if (Option is null) {
			return;
		}

		// With several rows selected, only the first one is edited.
		ShopArticleOptionValueComponentRow? row = this.selectedRows.FirstOrDefault();

		if (row is null) {
			return;
		}

		var result = await ShopArticleOptionValueComponentHelper.ShowShopArticleOptionValueComponent(
			Modal,
			Option,
			row.ViewModel.Model,
			false,
			"Wert bearbeiten");

		if (result?.SavedChanges == true) {
			if (!IsNewModel) {
				hasSavedChanges = true;
			}
			this.fillValues(row.ViewModel.Model);
		}

		await InvokeAsync(StateHasChanged);
	}

	private async Task DeleteSelectedValuesAsync() {
		if (Option is null) {
			return;
		}

		IReadOnlyList<ShopArticleOptionValueComponentRow> rows = this.selectedRows;

		if (rows.Count <= 0) {
			return;
		}

		// Button2 is the default, so the question defaults to not deleting.
		var result = await MessageBoxComponentHelper.ShowMessageBox(
			Modal,
			Swal,
			new MessageBoxComponentInformation {
				Text = rows.Count == 1 ?
					"Möchten Sie den Wert wirklich endgültig löschen?" :
					"Möchten Sie die Werte wirklich endgültig löschen?",
				Caption = RuntimeBaseConfiguration.ApplicationTitle,
				Buttons = MessageBoxButtons.YesNo,
				Icon = MessageBoxIcon.Question,
				DefaultButton = MessageBoxDefaultButton.Button2,
			}.SetButtonText(DialogResult.Yes, rows.Count == 1 ? "Wert löschen" : "Werte löschen")
				.SetButtonText(DialogResult.No, NorvoFen.Main.Properties.Resources.CancelButton));

		if (result.Result != DialogResult.Yes) {
			return;
		}

		try {
			this.isSaving = true;

			// Values can be left undeleted; DeletedCount and NotDeletedCount report the split, and
			// the rows are reloaded before the notice so the grid shows a partial deletion.
			var deleteResult = this.coordinator.DeleteValues(Option, rows.Select(row => row.ViewModel));

			if (!IsNewModel && deleteResult.DeletedCount > 0) {
				hasSavedChanges = true;
			}
			this.fillValues();

			if (deleteResult.NotDeletedCount > 0) {
				await this.showNotDeletedMessageAsync(deleteResult);
			}
		} catch (Exception ex) {
			MainHost.Instance.NotifyAboutException(ex);
		} finally {
			this.isSaving = false;
		}

		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Dropped rows are removed from the list, then inserted as one block at the clamped target
	/// index, and the whole order is persisted. Example: values A, B, C, D with B dropped at target
	/// 2 become A, C, D after removal, then A, C, B, D after insertion. A target past the end
	/// appends; a negative target inserts at the front.
	/// </summary>
	private async Task OnValuesGridItemsDropped(GridItemsDroppedEventArgs args) {
		if (Option is null) {
			return;
		}

		var droppedRows = args.DroppedItems.OfType<ShopArticleOptionValueComponentRow>().ToList();

		if (droppedRows.Count <= 0) {
			return;
		}

		foreach (ShopArticleOptionValueComponentRow row in droppedRows) {
			this.values.Remove(row);
		}

		int targetIndex = await args.GetTargetDataSourceIndexAsync();
		targetIndex = Math.Clamp(targetIndex, 0, this.values.Count);

		this.values.InsertRange(targetIndex, droppedRows);

		try {
			this.isSaving = true;
			this.coordinator.ReorderValues(Option, this.values.Select(row => row.ViewModel).ToList());
			if (!IsNewModel) {
				hasSavedChanges = true;
			}
			this.selectedValueRow = droppedRows.FirstOrDefault();
			this.selectedValueItems = this.selectedValueRow is null ? Array.Empty<object>() : [this.selectedValueRow];
		} catch (Exception ex) {
			// On failure, reloading through the coordinator throws away the local reordering.
			MainHost.Instance.NotifyAboutException(ex);
			this.fillValues();
		} finally {
			this.isSaving = false;
		}

		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Store validation always runs. Applying and storing happen only for a new option or a changed
	/// draft. On an exception the dialog stays open. After a store, IsNewModel is false and
	/// hasSavedChanges is true, so CloseAsync reports success.
	/// </summary>
	private async Task SaveAndCloseAsync() {
		if (Article is null || Option is null || editModel is null) {
			return;
		}

		try {
			this.isSaving = true;

			this.coordinator.ValidateOptionForStore(Option, editModel);
			if (IsNewModel || hasUnsavedDraftChanges) {
				this.coordinator.ApplyOptionEditModel(Option, editModel);
				this.coordinator.StoreOption(Article, Option);
				IsNewModel = false;
				hasSavedChanges = true;
				this.originalEditModel = clone(editModel);
			}
		} catch (Exception ex) {
			MainHost.Instance.NotifyAboutException(ex);
			return;
		} finally {
			this.isSaving = false;
		}

		await this.CloseAsync();
	}

	/// <summary>
	/// The wording depends on whether anything was deleted and whether exactly one value was kept.
	/// For example, DeletedCount 2 and NotDeletedCount 3 produce the count-bearing sentence about 3
	/// values.
	/// </summary>
	private async Task showNotDeletedMessageAsync(ShopArticleOptionsDeleteResult deleteResult) {
		string messageText = deleteResult.DeletedCount <= 0 ?
			(deleteResult.NotDeletedCount == 1 ?
				"Der Wert wurde nicht gelöscht, weil er von Varianten verwendet wird." :
				"Die Werte wurden nicht gelöscht, weil sie von Varianten verwendet werden.") :
			(deleteResult.NotDeletedCount == 1 ?
				"Ein Wert wurde nicht gelöscht, weil er von Varianten verwendet wird." :
				$"{deleteResult.NotDeletedCount} Werte wurden nicht gelöscht, weil sie von Varianten verwendet werden.");

		await MessageBoxComponentHelper.ShowMessageBox(
			Modal,
			Swal,
			new MessageBoxComponentInformation {
				Text = messageText,
				Caption = RuntimeBaseConfiguration.ApplicationTitle,
				Buttons = MessageBoxButtons.OK,
				Icon = MessageBoxIcon.Exclamation,
				DefaultButton = MessageBoxDefaultButton.Button1,
			});
	}

	/// <summary>
	/// The row's position in values is used as the grid's row index.
	/// </summary>
	private void focusSelectedRow() {
		if (this.grid is null || this.selectedValueRow is null) {
			return;
		}

		int index = this.values.FindIndex(row => row.Key == this.selectedValueRow.Key);

		if (index >= 0) {
			this.grid.SetFocusedRowIndex(index);
		}
	}

	/// <summary>
	/// Returns an Ok result carrying SavedChanges only when something was stored and the option is
	/// no longer new; otherwise the modal is cancelled.
	/// </summary>
	private async Task CloseAsync() {
		didOkOrCancel = true;

		if (hasSavedChanges && !IsNewModel) {
			await BlazoredModal.CloseAsync(ModalResult.Ok(new ShopArticleOptionComponentResult { SavedChanges = true }));
		} else {
			await BlazoredModal.SafeCancelAsync();
		}
	}

	/// <summary>
	/// If the popup is closed without going through CloseAsync, the modal result is still
	/// delivered, exactly once.
	/// </summary>
	private async Task OnPopupClosed() {
		if (!didOkOrCancel) {
			await CloseAsync();
		}
	}

	public async ValueTask DisposeAsync() {
		if (!didOkOrCancel) {
			await CloseAsync();
		}
	}

	/// <summary>
	/// Pairs a legal entity's display text with its id for the selector.
	/// </summary>
	private sealed record LegalEntityOption(string Name, int? Value);

	/// <summary>
	/// The with-expression copies the record shallowly, so the list and dictionary are copied
	/// explicitly. The copied dictionary always uses case-insensitive keys, whatever comparer the
	/// source dictionary used.
	/// </summary>
	private static ShopArticleOptionEditModel clone(ShopArticleOptionEditModel source) =>
		source with {
			LegalEntities = source.LegalEntities.ToList(),
			NameByLanguageCode = new Dictionary<string, string>(source.NameByLanguageCode, StringComparer.OrdinalIgnoreCase),
		};

	private static bool optionEditModelsEqual(ShopArticleOptionEditModel left, ShopArticleOptionEditModel right) =>
		left.SelectedLegalEntityId == right.SelectedLegalEntityId &&
		dictionaryEquals(left.NameByLanguageCode, right.NameByLanguageCode);

	/// <summary>
	/// Key lookups use the right dictionary's comparer, while values must match exactly and
	/// case-sensitively. Equal counts plus every left key being found with an equal value make the
	/// two dictionaries equal.
	/// </summary>
	private static bool dictionaryEquals(
		IReadOnlyDictionary<string, string> left,
		IReadOnlyDictionary<string, string> right) =>
		left.Count == right.Count &&
		left.All(item => right.TryGetValue(item.Key, out string? value) && string.Equals(item.Value, value, StringComparison.Ordinal));
}
