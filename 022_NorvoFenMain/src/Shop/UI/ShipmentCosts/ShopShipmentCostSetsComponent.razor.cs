/*
 * Edits the shipment cost sets of one legal entity, together with the price and weight ranges of
 * the selected set, shown either inside a resizable popup or embedded in a parent. The set list
 * comes from the coordinator into row objects, and the selected set's ranges are loaded the same
 * way. Each selection change rebuilds an edit draft plus an untouched copy, and comparing the two
 * gives the "unsaved changes" state that blocks switching, deleting or toggling. After every
 * successful store the data is reloaded with a preferred model, so the same row stays selected. A
 * save also raises OnSavedChanges, and closing the popup reports Ok with SavedChanges rather than
 * cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Shared;
using NorvoFen.Main.Shop.UI.Articles;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using WindowsForms = global::System.Windows.Forms;

namespace NorvoFen.Main.Shop.UI.ShipmentCosts
{
	public sealed class ShopShipmentCostSetsComponent : RalvenorComponentBase, IAsyncDisposable
	{
		/// <summary>
		/// Unique per instance, for example the class name, a dash and 32 hex digits from the "N"
		/// Guid format. It is the id of the root div, so message boxes opened with this selector
		/// are placed inside this component's markup.
		/// </summary>
		private readonly string sweetAlertTargetElementId = $"{nameof(ShopShipmentCostSetsComponent)}-{Guid.NewGuid():N}";
		/// <summary>
		/// Set by the component reference capture in the content fragment, so it stays null until
		/// the grid has rendered once; focusSelectedRow returns early while it is null.
		/// </summary>
		private DevExpress.Blazor.DxGrid? shipmentCostSetsGrid;
		private List<ShopShipmentCostSetsComponentRow> shipmentCostSets = new();
		private List<ShopShipmentCostComponentRow> priceShipmentCosts = new();
		private List<ShopShipmentCostComponentRow> weightShipmentCosts = new();
		private List<ShopShipmentCountryOption> countryOptions = new();
		/// <summary>
		/// Holds an error thrown by the first load in OnParametersSet; while it is set, the content
		/// fragment shows an error state instead of the list.
		/// </summary>
		private Exception? loadException;

		/// <summary>
		/// Set by CloseAsync so that OnPopupClosed and DisposeAsync don't close the modal a second
		/// time.
		/// </summary>
		private bool didOkOrCancel;
		private bool initialized;
		/// <summary>
		/// Becomes true after any successful store or dialog save and stays true; CloseAsync uses
		/// it to choose between an Ok result and a cancel.
		/// </summary>
		private bool hasSavedChanges;
		private bool isSaving;
		private bool isNewSetModel;
		private bool isNewShipmentCostModel;
		/// <summary>
		/// Set by fillShipmentCostSets and consumed once in OnAfterRenderAsync, because focusing
		/// needs the grid as it was rendered with the new data.
		/// </summary>
		private bool focusSelectedAfterRender;
		private int activeShipmentCostTabIndex;
		/// <summary>
		/// The grid's multi-selection for sets. When it is null, the selected*Rows helpers fall
		/// back to the single focused row.
		/// </summary>
		private IReadOnlyList<object>? selectedShipmentCostSetItems;
		private IReadOnlyList<object>? selectedPriceShipmentCostItems;
		private IReadOnlyList<object>? selectedWeightShipmentCostItems;
		private IReadOnlyList<object>? selectedCountryDataItems;

		[CascadingParameter] private BlazoredModalInstance? BlazoredModal { get; set; }
		[Inject] private IModalService Modal { get; set; } = default!;

		[Parameter] public ShopLegalEntityModel? LegalEntity { get; set; }
		[Parameter] public ShopShipmentCostSetModel? InitialShipmentCostSet { get; set; }
		[Parameter] public string? Caption { get; set; }
		[Parameter] public bool Embedded { get; set; }
		[Parameter] public EventCallback OnSavedChanges { get; set; }

		private ShopContext shopContext => MainHost.Instance.ShopContext ?? throw new InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");
		private WebProject project => MainHost.Instance.Project!;
		/// <summary>
		/// If no LegalEntity parameter was passed, the first access stores the default entity into
		/// the parameter property, so later accesses reuse that same object.
		/// </summary>
		private ShopLegalEntityModel legalEntity => LegalEntity ??= new ShopLegalEntityController(shopContext).GetDefaultEntity();
		/// <summary>
		/// A new coordinator is built on every access, so calls made through separate accesses
		/// don't share any instance.
		/// </summary>
		private ShopShipmentCostSetsEditCoordinator coordinator => new(shopContext);
		private string popupCaption => Caption ?? "Versandarten";

		private ShopShipmentCostSetModel? editingSetModel;
		private ShopShipmentCostSetEditModel? setEditModel;
		private ShopShipmentCostSetEditModel? originalSetEditModel;
		private ShopShipmentCostModel? editingShipmentCostModel;
		private ShopShipmentCostEditModel? shipmentCostEditModel;
		private ShopShipmentCostEditModel? originalShipmentCostEditModel;

		private ShopShipmentCostSetsComponentRow? selectedShipmentCostSet;
		private ShopShipmentCostComponentRow? selectedPriceShipmentCost;
		private ShopShipmentCostComponentRow? selectedWeightShipmentCost;

		private sealed record AmountModeOption(string Name, ShopAmountMode Value);
		private sealed record VatFactorOption(string Name, int Value);

		/// <summary>
		/// Tab 0 is the price tab; any other value is treated as the weight tab by
		/// activeShipmentCostKind.
		/// </summary>
		private int ActiveShipmentCostTabIndex {
			get => activeShipmentCostTabIndex;
			set {
				// Setting the same tab again is ignored, so the current range draft is not rebuilt
				// and edits in it are kept.
				if (activeShipmentCostTabIndex == value) {
					return;
				}

				// Switching tabs would replace the range draft with the other kind's selection, so
				// a changed draft blocks the switch and the tab index keeps its old value.
				if (hasUnsavedShipmentCostDraftChanges) {
					Toast.ShowWarning("Bitte speichern oder verwerfen Sie die Änderung am Bereich, bevor Sie den Bereichstyp wechseln.", null);
					return;
				}

				activeShipmentCostTabIndex = value;
				fillShipmentCostDraftFromSelectedShipmentCost();
			}
		}

		/// <summary>
		/// Bound to the country selection; every assignment is copied straight into the set draft
		/// so that hasUnsavedSetDraftChanges sees country changes at once.
		/// </summary>
		private IReadOnlyList<object>? selectedCountryItems {
			get => selectedCountryDataItems;
			set {
				selectedCountryDataItems = value;
				syncSelectedCountriesToEditModel();
			}
		}

		/// <summary>
		/// Maps the tab index to a range kind: 0 gives Price and any other value gives Weight.
		/// </summary>
		private ShopShipmentCostKind activeShipmentCostKind => activeShipmentCostTabIndex == 0 ? ShopShipmentCostKind.Price : ShopShipmentCostKind.Weight;
		private ShopShipmentCostComponentRow? selectedActiveShipmentCost => activeShipmentCostKind == ShopShipmentCostKind.Price
			? selectedPriceShipmentCost
			: selectedWeightShipmentCost;
		/// <summary>
		/// Combines the edited set's Id with the new-set flag, so the key changes whenever a
		/// different set or a new set is being edited.
		/// </summary>
		private string setEditorInstanceKey => $"{editingSetModel?.Id}|{isNewSetModel}";
		/// <summary>
		/// Same idea for ranges, with the kind added, so switching between a price range and a
		/// weight range that share an Id still gives different keys.
		/// </summary>
		private string shipmentCostEditorInstanceKey => $"{editingShipmentCostModel?.Id}|{shipmentCostEditModel?.Kind}|{isNewShipmentCostModel}";
		private string setEditorMetaText => setEditModel?.IsCatchAllCountries == true
			? "Alle Länder"
			: "Länderauswahl";
		/// <summary>
		/// The first option is labelled with the legal entity's currency code, or an empty string
		/// if that code is null; the second is labelled "%".
		/// </summary>
		private IReadOnlyList<AmountModeOption> amountModeOptions => new[]
		{
			new AmountModeOption(legalEntity.CurrencyCode ?? string.Empty, ShopAmountMode.Amount),
			new AmountModeOption("%", ShopAmountMode.Percent),
		};
		/// <summary>
		/// Value is the position of the factor in GetVatFactors, not the factor itself. Only the
		/// first position of each distinct factor is kept. For example, with factors [0.19, 0.07,
		/// 0.19], if all are selectable, this yields the label from Round(19.00m) plus " %" with
		/// value 0, and the label from Round(7.00m) plus " %" with value 1; the second 0.19 at
		/// index 2 is dropped by the grouping.
		/// </summary>
		private IReadOnlyList<VatFactorOption> vatFactorOptions {
			get {
				VatFactorOption[] options = legalEntity.GetVatFactors()
					.Select((factor, index) => new
					{
						Factor = factor,
						Index = index,
					})
					.Where(item => item.Factor.IsSelectableVatFactor())
					.GroupBy(item => item.Factor)
					.Select(group => group.First())
					.Select(item => new VatFactorOption(RoundingHelper.Round(item.Factor * 100m) + " %", item.Index))
					.ToArray();

				// If no factor is selectable, a single "0 %" option with value 0 is offered, so
				// the list is never empty.
				return options.Length == 0 ? new[] { new VatFactorOption("0 %", 0) } : options;
			}
		}

		/// <summary>
		/// False whenever either draft is missing, so a state with no selected set never counts as
		/// changed.
		/// </summary>
		private bool hasUnsavedSetDraftChanges => setEditModel is not null
			&& originalSetEditModel is not null
			&& !shipmentCostSetEditModelsEqual(setEditModel, originalSetEditModel);

		/// <summary>
		/// The edit model is a record (it is copied with "with"), so this compares the draft with
		/// its copy by record equality rather than by reference.
		/// </summary>
		private bool hasUnsavedShipmentCostDraftChanges => shipmentCostEditModel is not null
			&& originalShipmentCostEditModel is not null
			&& shipmentCostEditModel != originalShipmentCostEditModel;

		/// <summary>
		/// Save and discard are enabled only while the draft really differs from its copy and no
		/// save is running.
		/// </summary>
		private bool canSaveSelectedShipmentCostSet => setEditModel is not null && hasUnsavedSetDraftChanges && !isSaving;
		private bool canDiscardSelectedShipmentCostSet => setEditModel is not null && hasUnsavedSetDraftChanges && !isSaving;
		/// <summary>
		/// Editing in the dialog works on exactly one set, while toggling and deleting accept any
		/// number of selected sets.
		/// </summary>
		private bool canEditShipmentCostSet => selectedShipmentCostSetRows.Count == 1 && !isSaving;
		private bool canDeleteShipmentCostSet => selectedShipmentCostSetRows.Count > 0 && !isSaving;
		private bool canToggleShipmentCostSet => selectedShipmentCostSetRows.Count > 0 && !isSaving;
		private bool canSaveSelectedShipmentCost => shipmentCostEditModel is not null && hasUnsavedShipmentCostDraftChanges && !isSaving;
		private bool canDiscardSelectedShipmentCost => shipmentCostEditModel is not null && hasUnsavedShipmentCostDraftChanges && !isSaving;
		private string sweetAlertTargetSelector => $"#{sweetAlertTargetElementId}";
		/// <summary>
		/// Prefers the grid's multi-selection. If that is null, it uses the focused set row alone,
		/// or an empty list if there is none.
		/// </summary>
		private IReadOnlyList<ShopShipmentCostSetsComponentRow> selectedShipmentCostSetRows => selectedShipmentCostSetItems?.OfType<ShopShipmentCostSetsComponentRow>().ToList() ?? (selectedShipmentCostSet is null ? new List<ShopShipmentCostSetsComponentRow>() : new List<ShopShipmentCostSetsComponentRow> { selectedShipmentCostSet });

		/// <summary>
		/// Same fallback as for sets, but reads the selection of whichever range tab is active.
		/// </summary>
		private IReadOnlyList<ShopShipmentCostComponentRow> selectedActiveShipmentCostRows => (activeShipmentCostKind == ShopShipmentCostKind.Price ? selectedPriceShipmentCostItems : selectedWeightShipmentCostItems)?.OfType<ShopShipmentCostComponentRow>().ToList()
			?? (selectedActiveShipmentCost is null ? new List<ShopShipmentCostComponentRow>() : new List<ShopShipmentCostComponentRow> { selectedActiveShipmentCost });

		protected override void OnParametersSet()
		{
			base.OnParametersSet();

			// Blazor calls this again whenever the parent passes parameters, so the guard loads
			// only once and later calls don't discard drafts or selection.
			if (initialized) {
				return;
			}

			initialized = true;

			// A load failure is not rethrown; it is kept for the content fragment to show as an
			// error state.
			try {
				fillShipmentCostSets(InitialShipmentCostSet);
			} catch (Exception exception) {
				loadException = exception;
			}
		}

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);

			// Only runs after a reload requested focus; clearing the flag first means each later
			// render doesn't refocus and override the user's own grid focus.
			if (!focusSelectedAfterRender) {
				return;
			}

			focusSelectedAfterRender = false;
			focusSelectedRow();
		}

		/// <summary>
		/// Reloads all sets of the legal entity. A preferred model is matched by reference or by
		/// Id. Without one, the previously selected key is kept if it still exists, otherwise the
		/// first row is used. The grid selection is then reset to just that row, and the set draft,
		/// countries and ranges are rebuilt from it.
		/// </summary>
		private void fillShipmentCostSets(ShopShipmentCostSetModel? preferredModel = null)
		{
			shipmentCostSets = coordinator.Load(legalEntity)
				.Select(viewModel => new ShopShipmentCostSetsComponentRow(viewModel))
				.ToList();

			selectedShipmentCostSet = preferredModel is not null
				? shipmentCostSets.FirstOrDefault(row => ReferenceEquals(row.ViewModel.Model, preferredModel) || row.ViewModel.Model.Id == preferredModel.Id)
				: shipmentCostSets.FirstOrDefault(row => row.Key == selectedShipmentCostSet?.Key) ?? shipmentCostSets.FirstOrDefault();

			// A preferred model that is no longer in the list leaves the selection null here, so
			// the first row is used instead.
			if (selectedShipmentCostSet is null) {
				selectedShipmentCostSet = shipmentCostSets.FirstOrDefault();
			}

			selectedShipmentCostSetItems = selectedShipmentCostSet is null ? Array.Empty<object>() : new object[] { selectedShipmentCostSet };
			fillSetDraftFromSelectedShipmentCostSet();
			// Focus is only requested when there is a row to focus; the grid itself is focused
			// after the next render.
			focusSelectedAfterRender = selectedShipmentCostSet is not null;
		}

		private void fillSetDraftFromSelectedShipmentCostSet()
		{
			// With no set selected, every set draft field is cleared, and the ranges are cleared
			// through fillShipmentCosts, which also clears the range draft.
			if (selectedShipmentCostSet is null) {
				editingSetModel = null;
				setEditModel = null;
				originalSetEditModel = null;
				isNewSetModel = false;
				countryOptions = new();
				selectedCountryDataItems = Array.Empty<object>();
				fillShipmentCosts();
				return;
			}

			editingSetModel = selectedShipmentCostSet.ViewModel.Model;
			setEditModel = coordinator.CreateEditModel(editingSetModel);
			// The copy duplicates the country list, so country edits to the draft don't change the
			// copy that the unsaved check compares against.
			originalSetEditModel = clone(setEditModel);
			// Loading an existing set always ends any new-set state.
			isNewSetModel = false;
			fillCountryOptions();
			fillShipmentCosts();
		}

		private void fillCountryOptions()
		{
			if (editingSetModel is null || setEditModel is null) {
				countryOptions = new();
				selectedCountryDataItems = Array.Empty<object>();
				return;
			}

			// The options depend on the set being edited. The grid's selected items are then
			// rebuilt from the draft's country codes, so only options whose code is in the draft
			// appear selected.
			countryOptions = coordinator.GetCountryOptions(legalEntity, editingSetModel);
			HashSet<string> selectedCountryCodes = setEditModel.CountryCodes.ToHashSet();
			selectedCountryDataItems = countryOptions.Where(option => selectedCountryCodes.Contains(option.CountryCode)).Cast<object>().ToList();
		}

		/// <summary>
		/// Loads both price and weight ranges of the edited set. For each kind, a preferred model
		/// of that kind is matched by reference or Id; otherwise the previously selected key is
		/// kept, or the first row is used. Each kind's selection is then reset to that single row,
		/// and the draft is rebuilt for the active tab.
		/// </summary>
		private void fillShipmentCosts(ShopShipmentCostModel? preferredModel = null)
		{
			if (editingSetModel is null) {
				priceShipmentCosts = new();
				weightShipmentCosts = new();
				selectedPriceShipmentCost = null;
				selectedWeightShipmentCost = null;
				selectedPriceShipmentCostItems = Array.Empty<object>();
				selectedWeightShipmentCostItems = Array.Empty<object>();
				fillShipmentCostDraftFromSelectedShipmentCost();
				return;
			}

			priceShipmentCosts = coordinator.LoadShipmentCosts(editingSetModel, ShopShipmentCostKind.Price, project)
				.Select(viewModel => new ShopShipmentCostComponentRow(viewModel))
				.ToList();

			weightShipmentCosts = coordinator.LoadShipmentCosts(editingSetModel, ShopShipmentCostKind.Weight, project)
				.Select(viewModel => new ShopShipmentCostComponentRow(viewModel))
				.ToList();

			// A preferred model of the other kind falls to the else branch, so the price selection
			// keeps its previous key rather than being lost.
			selectedPriceShipmentCost = preferredModel?.Kind == ShopShipmentCostKind.Price
				? priceShipmentCosts.FirstOrDefault(row => ReferenceEquals(row.ViewModel.Model, preferredModel) || row.ViewModel.Model.Id == preferredModel.Id)
				: priceShipmentCosts.FirstOrDefault(row => row.Key == selectedPriceShipmentCost?.Key) ?? priceShipmentCosts.FirstOrDefault();

			selectedWeightShipmentCost = preferredModel?.Kind == ShopShipmentCostKind.Weight
				? weightShipmentCosts.FirstOrDefault(row => ReferenceEquals(row.ViewModel.Model, preferredModel) || row.ViewModel.Model.Id == preferredModel.Id)
				: weightShipmentCosts.FirstOrDefault(row => row.Key == selectedWeightShipmentCost?.Key) ?? weightShipmentCosts.FirstOrDefault();

			selectedPriceShipmentCostItems = selectedPriceShipmentCost is null ? Array.Empty<object>() : new object[] { selectedPriceShipmentCost };
			selectedWeightShipmentCostItems = selectedWeightShipmentCost is null ? Array.Empty<object>() : new object[] { selectedWeightShipmentCost };
			fillShipmentCostDraftFromSelectedShipmentCost();
		}

		/// <summary>
		/// Builds the range draft from the selected row of the active tab only; the other tab's
		/// selection is kept but has no draft.
		/// </summary>
		private void fillShipmentCostDraftFromSelectedShipmentCost()
		{
			ShopShipmentCostComponentRow? row = selectedActiveShipmentCost;

			if (row is null) {
				editingShipmentCostModel = null;
				shipmentCostEditModel = null;
				originalShipmentCostEditModel = null;
				isNewShipmentCostModel = false;
				return;
			}

			editingShipmentCostModel = row.ViewModel.Model;
			shipmentCostEditModel = coordinator.CreateShipmentCostEditModel(editingShipmentCostModel);
			// The empty "with" makes a shallow member-wise copy for the unsaved check.
			originalShipmentCostEditModel = shipmentCostEditModel with { };
			// Building a draft from an existing row ends any new-range state.
			isNewShipmentCostModel = false;
		}

		private async Task OnFocusedShipmentCostSetRowChanged(DevExpress.Blazor.GridFocusedRowChangedEventArgs args)
		{
			// Refocusing the current row is ignored, unless a new set is being edited, in which
			// case the same row still reloads the draft.
			if (args.DataItem is not ShopShipmentCostSetsComponentRow row || (!isNewSetModel && row.Key == selectedShipmentCostSet?.Key)) {
				return;
			}

			// Both the set draft and the range draft belong to the current set, so a change in
			// either blocks leaving it.
			if (hasUnsavedSetDraftChanges || hasUnsavedShipmentCostDraftChanges) {
				Toast.ShowWarning("Bitte speichern oder verwerfen Sie die Änderung, bevor Sie eine andere Versandart auswählen.", null);
				// Puts the grid focus back on the row that is still selected, so the focus matches
				// the draft that is kept.
				focusSelectedRow();
				await InvokeAsync(StateHasChanged);
				return;
			}

			selectedShipmentCostSet = row;
			selectedShipmentCostSetItems = new object[] { row };
			fillSetDraftFromSelectedShipmentCostSet();
			await InvokeAsync(StateHasChanged);
		}

		private async Task OnShipmentCostSetRowDoubleClick(DevExpress.Blazor.GridRowClickEventArgs args)
		{
			// The row is taken from the visible index, so this works while the grid is sorted or
			// filtered.
			if (args.Grid.GetDataItem(args.VisibleIndex) is not ShopShipmentCostSetsComponentRow row) {
				return;
			}

			// Selects the clicked row and rebuilds its drafts before opening the dialog, so the
			// side panels and the dialog show the same set.
			selectedShipmentCostSet = row;
			selectedShipmentCostSetItems = new object[] { row };
			fillSetDraftFromSelectedShipmentCostSet();
			await EditSelectedShipmentCostSetAsync();
		}

		private async Task OnFocusedPriceShipmentCostRowChanged(DevExpress.Blazor.GridFocusedRowChangedEventArgs args)
		{
			if (args.DataItem is ShopShipmentCostComponentRow row) {
				await selectShipmentCostAsync(row, ShopShipmentCostKind.Price);
			}
		}

		private async Task OnFocusedWeightShipmentCostRowChanged(DevExpress.Blazor.GridFocusedRowChangedEventArgs args)
		{
			if (args.DataItem is ShopShipmentCostComponentRow row) {
				await selectShipmentCostAsync(row, ShopShipmentCostKind.Weight);
			}
		}

		/// <summary>
		/// Makes the clicked range the only selected one of its kind before opening the dialog,
		/// since EditSelectedShipmentCostAsync edits the first selected row of that kind.
		/// </summary>
		private async Task OnPriceShipmentCostRowDoubleClick(DevExpress.Blazor.GridRowClickEventArgs args)
		{
			if (args.Grid.GetDataItem(args.VisibleIndex) is ShopShipmentCostComponentRow row) {
				selectedPriceShipmentCost = row;
				selectedPriceShipmentCostItems = new object[] { row };
				await EditSelectedShipmentCostAsync(ShopShipmentCostKind.Price);
			}
		}

		private async Task OnWeightShipmentCostRowDoubleClick(DevExpress.Blazor.GridRowClickEventArgs args)
		{
			if (args.Grid.GetDataItem(args.VisibleIndex) is ShopShipmentCostComponentRow row) {
				selectedWeightShipmentCost = row;
				selectedWeightShipmentCostItems = new object[] { row };
				await EditSelectedShipmentCostAsync(ShopShipmentCostKind.Weight);
			}
		}

		private async Task selectShipmentCostAsync(ShopShipmentCostComponentRow row, ShopShipmentCostKind kind)
		{
			// Compares with the selection of the given kind, not of the active tab. Refocusing the
			// same row is ignored unless a new range is being drafted.
			if (!isNewShipmentCostModel && row.Key == (kind == ShopShipmentCostKind.Price ? selectedPriceShipmentCost?.Key : selectedWeightShipmentCost?.Key)) {
				return;
			}

			// Unlike the set grid, the grid focus is not moved back here; only a re-render is
			// requested after the warning.
			if (hasUnsavedShipmentCostDraftChanges) {
				Toast.ShowWarning("Bitte speichern oder verwerfen Sie die Änderung, bevor Sie einen anderen Bereich auswählen.", null);
				await InvokeAsync(StateHasChanged);
				return;
			}

			if (kind == ShopShipmentCostKind.Price) {
				selectedPriceShipmentCost = row;
				selectedPriceShipmentCostItems = new object[] { row };
			} else {
				selectedWeightShipmentCost = row;
				selectedWeightShipmentCostItems = new object[] { row };
			}

			fillShipmentCostDraftFromSelectedShipmentCost();
			await InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// The new model exists only in memory until the dialog saves it. On save, the list is
		/// reloaded with this model preferred, so the new set becomes the selected row.
		/// </summary>
		private async Task NewShipmentCostSetAsync()
		{
			ShopShipmentCostSetModel model = coordinator.Create(legalEntity);
			ShopShipmentCostSetComponentResult? result = await ShopShipmentCostSetComponentHelper.ShowShopShipmentCostSetComponent(Modal, legalEntity, model, true, "Versandart anlegen");

			if (result?.SavedChanges == true) {
				await markSavedChangesAsync();
				fillShipmentCostSets(model);
			}

			await InvokeAsync(StateHasChanged);
		}

		private async Task EditSelectedShipmentCostSetAsync()
		{
			// Uses the first selected row; the toolbar only enables this when exactly one set is
			// selected.
			ShopShipmentCostSetsComponentRow? row = selectedShipmentCostSetRows.FirstOrDefault();

			if (row is null) {
				return;
			}

			ShopShipmentCostSetComponentResult? result = await ShopShipmentCostSetComponentHelper.ShowShopShipmentCostSetComponent(Modal, legalEntity, row.ViewModel.Model, false, "Versandart bearbeiten");

			if (result?.SavedChanges == true) {
				await markSavedChangesAsync();
				// Preferring the edited model keeps that set selected after the reload and
				// rebuilds its drafts from the stored state.
				fillShipmentCostSets(row.ViewModel.Model);
			}

			await InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// Order matters: countries are synced into the draft, the draft is applied to the model,
		/// the model is stored, then the set is added to the legal entity's list if it isn't there
		/// yet. The reload with this model rebuilds the draft copy, so the unsaved state becomes
		/// false.
		/// </summary>
		private async Task SaveSelectedShipmentCostSetAsync()
		{
			if (editingSetModel is null || setEditModel is null) {
				return;
			}

			try {
				// Disables save, discard, edit, toggle and delete, and the OK button, while the
				// store runs.
				isSaving = true;
				syncSelectedCountriesToEditModel();
				coordinator.ApplyEditModel(editingSetModel, setEditModel);
				coordinator.Store(editingSetModel);
				addEditingSetToLegalEntityIfNeeded();
				await markSavedChangesAsync();
				isNewSetModel = false;
				fillShipmentCostSets(editingSetModel);
				Toast.ShowSuccess("Die Versandart wurde gespeichert.", null);
			} catch (Exception exception) {
				MainHost.Instance.NotifyAboutException(exception);
			} finally {
				isSaving = false;
			}

			await InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// Saves a changed range draft first and then a changed set draft. It closes only if both
		/// drafts are clean afterwards. For example, if the set store throws, the set draft still
		/// differs from its copy, so the popup stays open with the draft intact.
		/// </summary>
		private async Task SaveAndCloseAsync()
		{
			if (canSaveSelectedShipmentCost) {
				await SaveSelectedShipmentCostAsync();
			}

			if (canSaveSelectedShipmentCostSet) {
				await SaveSelectedShipmentCostSetAsync();
			}

			if (!isSaving && !hasUnsavedSetDraftChanges && !hasUnsavedShipmentCostDraftChanges) {
				await CloseAsync();
			}
		}

		/// <summary>
		/// Both branches rebuild the set draft and its copy from the selected row, so any edits are
		/// dropped and the unsaved state is false again.
		/// </summary>
		private async Task DiscardSelectedShipmentCostSetDraftAsync()
		{
			if (isNewSetModel) {
				isNewSetModel = false;
				fillSetDraftFromSelectedShipmentCostSet();
			} else {
				fillSetDraftFromSelectedShipmentCostSet();
			}

			await InvokeAsync(StateHasChanged);
		}

		private async Task DeleteSelectedShipmentCostSetsAsync()
		{
			IReadOnlyList<ShopShipmentCostSetsComponentRow> rows = selectedShipmentCostSetRows;

			// Does nothing with an empty selection.
			if (rows.Count <= 0) {
				return;
			}

			// Deleting reloads the list and rebuilds drafts, which would lose pending edits, so
			// any unsaved draft blocks it.
			if (hasUnsavedSetDraftChanges || hasUnsavedShipmentCostDraftChanges) {
				Toast.ShowWarning("Bitte speichern oder verwerfen Sie die Änderung, bevor Sie Versandarten löschen.", null);
				return;
			}

			// The text switches between singular and plural by the number of rows. The second
			// button, No, is the default, so confirming requires choosing Yes.
			MessageBoxComponentResult result = await MessageBoxComponentHelper.ShowMessageBox(
				Modal,
				Swal,
				new MessageBoxComponentInformation {
					Text = rows.Count == 1 ? "Möchten Sie die Versandart wirklich endgültig löschen?" : "Möchten Sie die Versandarten wirklich endgültig löschen?",
					Caption = RuntimeBaseConfiguration.ApplicationTitle,
					Buttons = WindowsForms.MessageBoxButtons.YesNo,
					Icon = WindowsForms.MessageBoxIcon.Question,
					DefaultButton = WindowsForms.MessageBoxDefaultButton.Button2,
					SweetAlertTarget = sweetAlertTargetSelector
				});

			if (result.Result != WindowsForms.DialogResult.Yes) {
				return;
			}

			try {
				coordinator.Delete(legalEntity, rows.Select(row => row.ViewModel));
				await markSavedChangesAsync();
				// No preferred model is passed, so the previous key is looked up; once that row is
				// deleted, the first remaining row is selected.
				fillShipmentCostSets();
			} catch (Exception exception) {
				MainHost.Instance.NotifyAboutException(exception);
			}

			await InvokeAsync(StateHasChanged);
		}

		private async Task ToggleActiveSelectedShipmentCostSetsAsync()
		{
			IReadOnlyList<ShopShipmentCostSetsComponentRow> rows = selectedShipmentCostSetRows;

			if (rows.Count <= 0) {
				return;
			}

			if (hasUnsavedSetDraftChanges || hasUnsavedShipmentCostDraftChanges) {
				Toast.ShowWarning("Bitte speichern oder verwerfen Sie die Änderung, bevor Sie Versandarten aktivieren oder deaktivieren.", null);
				return;
			}

			try {
				// All selected sets are passed in one call; the reload then prefers the first
				// selected row so it stays selected.
				coordinator.ToggleActive(rows.Select(row => row.ViewModel));
				await markSavedChangesAsync();
				fillShipmentCostSets(rows.First().ViewModel.Model);
			} catch (Exception exception) {
				MainHost.Instance.NotifyAboutException(exception);
			}

			await InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// Starts an unsaved range of the given kind in memory. It is stored only by
		/// SaveSelectedShipmentCostAsync.
		/// </summary>
		private async Task NewShipmentCostAsync(ShopShipmentCostKind kind)
		{
			if (editingSetModel is null) {
				return;
			}

			if (hasUnsavedShipmentCostDraftChanges) {
				Toast.ShowWarning("Bitte speichern oder verwerfen Sie die Änderung, bevor Sie einen neuen Bereich anlegen.", null);
				return;
			}

			// Writes the field directly, bypassing the property's guard; that guard was already
			// checked above, and the new draft must open on its own tab.
			activeShipmentCostTabIndex = kind == ShopShipmentCostKind.Price ? 0 : 1;
			editingShipmentCostModel = coordinator.CreateShipmentCost(editingSetModel, kind, project);
			shipmentCostEditModel = coordinator.CreateShipmentCostEditModel(editingShipmentCostModel);
			// The draft and its copy start equal, so a new range counts as unchanged until a field
			// is edited, and save stays disabled until then.
			originalShipmentCostEditModel = shipmentCostEditModel with { };
			isNewShipmentCostModel = true;

			// The grid selection of that kind is cleared so that no existing row looks selected
			// while the new range is being drafted.
			if (kind == ShopShipmentCostKind.Price) {
				selectedPriceShipmentCost = null;
				selectedPriceShipmentCostItems = Array.Empty<object>();
			} else {
				selectedWeightShipmentCost = null;
				selectedWeightShipmentCostItems = Array.Empty<object>();
			}

			await InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// Applies the range draft to its model and stores it within the edited set.
		/// </summary>
		private async Task SaveSelectedShipmentCostAsync()
		{
			if (editingSetModel is null || editingShipmentCostModel is null || shipmentCostEditModel is null) {
				return;
			}

			try {
				isSaving = true;
				// Read before the flag is cleared, so the set-store step below and the choice of
				// reload use the state from before the save.
				bool wasNewSetModel = isNewSetModel;
				coordinator.ApplyShipmentCostEditModel(editingShipmentCostModel, shipmentCostEditModel);
				coordinator.StoreShipmentCost(editingSetModel, editingShipmentCostModel);

				// A set that is still new is stored along with its first range, and is added to
				// the legal entity's list, so the range doesn't belong to a set that was never
				// stored.
				if (wasNewSetModel && setEditModel is not null) {
					syncSelectedCountriesToEditModel();
					coordinator.ApplyEditModel(editingSetModel, setEditModel);
					coordinator.Store(editingSetModel);
					addEditingSetToLegalEntityIfNeeded();
					isNewSetModel = false;
				}

				await markSavedChangesAsync();
				isNewShipmentCostModel = false;

				// A set that has just been stored needs the full list reloaded so its row appears.
				// Otherwise, reloading the ranges with the saved range preferred keeps it
				// selected, and the set row is rebuilt so its summary columns show the change.
				if (wasNewSetModel) {
					fillShipmentCostSets(editingSetModel);
				} else {
					fillShipmentCosts(editingShipmentCostModel);
					refreshSelectedSetRow();
				}

				Toast.ShowSuccess("Der Versandkosten-Bereich wurde gespeichert.", null);
			} catch (Exception exception) {
				MainHost.Instance.NotifyAboutException(exception);
			} finally {
				isSaving = false;
			}

			await InvokeAsync(StateHasChanged);
		}

		private async Task EditSelectedShipmentCostAsync(ShopShipmentCostKind kind)
		{
			if (editingSetModel is null) {
				return;
			}

			// Takes the first selected row of the given kind; the toolbar enables editing only
			// when exactly one row of that kind is selected.
			ShopShipmentCostComponentRow? row = selectedShipmentCostRows(kind).FirstOrDefault();

			if (row is null) {
				return;
			}

			ShopShipmentCostComponentResult? result = await ShopShipmentCostComponentHelper.ShowShopShipmentCostComponent(Modal, legalEntity, editingSetModel, kind, row.ViewModel.Model, false, kind == ShopShipmentCostKind.Price ? "Preisbereich bearbeiten" : "Gewichtsbereich bearbeiten");

			// A dialog that was cancelled or closed without saving leaves everything as it was.
			if (result?.SavedChanges != true) {
				return;
			}

			await markSavedChangesAsync();
			fillShipmentCosts(row.ViewModel.Model);
			refreshSelectedSetRow();
			await InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// Both branches rebuild the range draft from the selected row of the active tab. For a new
		/// range whose selection was cleared, this leaves no draft.
		/// </summary>
		private async Task DiscardSelectedShipmentCostDraftAsync()
		{
			if (isNewShipmentCostModel) {
				isNewShipmentCostModel = false;
				fillShipmentCostDraftFromSelectedShipmentCost();
			} else {
				fillShipmentCostDraftFromSelectedShipmentCost();
			}

			await InvokeAsync(StateHasChanged);
		}

		private async Task DeleteSelectedShipmentCostsAsync(ShopShipmentCostKind kind)
		{
			if (editingSetModel is null) {
				return;
			}

			IReadOnlyList<ShopShipmentCostComponentRow> rows = selectedShipmentCostRows(kind);

			if (rows.Count <= 0) {
				return;
			}

			// Only a changed range draft blocks deleting ranges; a changed set draft does not,
			// because the reload below only rebuilds the range lists and the range draft.
			if (hasUnsavedShipmentCostDraftChanges) {
				Toast.ShowWarning("Bitte speichern oder verwerfen Sie die Änderung, bevor Sie Bereiche löschen.", null);
				return;
			}

			MessageBoxComponentResult result = await MessageBoxComponentHelper.ShowMessageBox(
				Modal,
				Swal,
				new MessageBoxComponentInformation {
					Text = rows.Count == 1 ? "Möchten Sie den Versandkosten-Bereich wirklich endgültig löschen?" : "Möchten Sie die Versandkosten-Bereiche wirklich endgültig löschen?",
					Caption = RuntimeBaseConfiguration.ApplicationTitle,
					Buttons = WindowsForms.MessageBoxButtons.YesNo,
					Icon = WindowsForms.MessageBoxIcon.Question,
					DefaultButton = WindowsForms.MessageBoxDefaultButton.Button2,
					SweetAlertTarget = sweetAlertTargetSelector
				});

			if (result.Result != WindowsForms.DialogResult.Yes) {
				return;
			}

			try {
				coordinator.DeleteShipmentCosts(editingSetModel, rows.Select(row => row.ViewModel));
				await markSavedChangesAsync();
				// Switches to the tab of the deleted kind before the reload, so the rebuilt draft
				// comes from that kind's selection.
				activeShipmentCostTabIndex = kind == ShopShipmentCostKind.Price ? 0 : 1;
				fillShipmentCosts();
				refreshSelectedSetRow();
			} catch (Exception exception) {
				MainHost.Instance.NotifyAboutException(exception);
			}

			await InvokeAsync(StateHasChanged);
		}

		private async Task ToggleActiveSelectedShipmentCostsAsync(ShopShipmentCostKind kind)
		{
			IReadOnlyList<ShopShipmentCostComponentRow> rows = selectedShipmentCostRows(kind);

			if (rows.Count <= 0) {
				return;
			}

			if (hasUnsavedShipmentCostDraftChanges) {
				Toast.ShowWarning("Bitte speichern oder verwerfen Sie die Änderung, bevor Sie Bereiche aktivieren oder deaktivieren.", null);
				return;
			}

			try {
				coordinator.ToggleShipmentCosts(rows.Select(row => row.ViewModel));
				await markSavedChangesAsync();
				activeShipmentCostTabIndex = kind == ShopShipmentCostKind.Price ? 0 : 1;
				// The first selected range is preferred, so it stays selected after the toggle.
				fillShipmentCosts(rows.First().ViewModel.Model);
				refreshSelectedSetRow();
			} catch (Exception exception) {
				MainHost.Instance.NotifyAboutException(exception);
			}

			await InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// These checks take the kind as an argument rather than the active tab, so each tab's
		/// toolbar reflects its own selection.
		/// </summary>
		private bool canToggleShipmentCosts(ShopShipmentCostKind kind)
		{
			return selectedShipmentCostRows(kind).Count > 0 && !isSaving;
		}

		private bool canEditShipmentCosts(ShopShipmentCostKind kind)
		{
			return selectedShipmentCostRows(kind).Count == 1 && !isSaving;
		}

		private bool canDeleteShipmentCosts(ShopShipmentCostKind kind)
		{
			return selectedShipmentCostRows(kind).Count > 0 && !isSaving;
		}

		/// <summary>
		/// Same fallback as the property versions: the grid's multi-selection of that kind if it is
		/// set, otherwise the single selected row of that kind, otherwise an empty list.
		/// </summary>
		private IReadOnlyList<ShopShipmentCostComponentRow> selectedShipmentCostRows(ShopShipmentCostKind kind)
		{
			IReadOnlyList<object>? rows = kind == ShopShipmentCostKind.Price ? selectedPriceShipmentCostItems : selectedWeightShipmentCostItems;
			ShopShipmentCostComponentRow? row = kind == ShopShipmentCostKind.Price ? selectedPriceShipmentCost : selectedWeightShipmentCost;
			return rows?.OfType<ShopShipmentCostComponentRow>().ToList() ?? (row is null ? new List<ShopShipmentCostComponentRow>() : new List<ShopShipmentCostComponentRow> { row });
		}

		private void syncSelectedCountriesToEditModel()
		{
			if (setEditModel is null) {
				return;
			}

			// Only enabled options are taken, and duplicate codes are removed. If nothing is
			// selected (null), the draft gets an empty list.
			setEditModel.CountryCodes = selectedCountryDataItems?
				.OfType<ShopShipmentCountryOption>()
				.Where(option => option.IsEnabled)
				.Select(option => option.CountryCode)
				.Distinct()
				.ToList() ?? new();
		}

		private void addEditingSetToLegalEntityIfNeeded()
		{
			if (editingSetModel is null) {
				return;
			}

			// A null list is replaced by an empty one before the lookup, and the set is appended
			// only if no entry matches it by reference or by Id, so repeated saves don't add it
			// twice.
			legalEntity.ShipmentCostSets ??= new();

			if (legalEntity.ShipmentCostSets.Any(model => ReferenceEquals(model, editingSetModel) || model.Id == editingSetModel.Id)) {
				return;
			}

			legalEntity.ShipmentCostSets.Add(editingSetModel);
		}

		private void refreshSelectedSetRow()
		{
			if (editingSetModel is null) {
				return;
			}

			// Builds a new row from the current model state; it replaces the old row at the same
			// key and becomes the selection. If the key is not in the list, nothing changes.
			ShopShipmentCostSetsComponentRow row = new(editingSetModel.ToViewModel(shopContext));
			int index = shipmentCostSets.FindIndex(existing => existing.Key == row.Key);

			if (index >= 0) {
				shipmentCostSets[index] = row;
				selectedShipmentCostSet = row;
				selectedShipmentCostSetItems = new object[] { row };
			}
		}

		private void focusSelectedRow()
		{
			// Needs the rendered grid and a selected row; either missing makes this a no-op.
			if (shipmentCostSetsGrid is null || selectedShipmentCostSet is null) {
				return;
			}

			// The index is looked up among the grid's visible rows, so it stays correct while the
			// grid is sorted or filtered.
			int index = -1;

			for (int visibleIndex = 0; visibleIndex < shipmentCostSetsGrid.GetVisibleRowCount(); visibleIndex++) {
				if (shipmentCostSetsGrid.GetDataItem(visibleIndex) is ShopShipmentCostSetsComponentRow row && row.Key == selectedShipmentCostSet.Key) {
					index = visibleIndex;
					break;
				}
			}

			// If the row is not among the visible rows, for example because it is filtered out,
			// the grid focus is left unchanged.
			if (index >= 0) {
				shipmentCostSetsGrid.SetFocusedRowIndex(index);
			}
		}

		/// <summary>
		/// Cancel and OK both end here. Marking the component closed first stops the popup-closed
		/// and dispose paths from closing again.
		/// </summary>
		private async Task CloseAsync()
		{
			didOkOrCancel = true;

			// An embedded instance, or one not hosted in a modal, has nothing to close; only the
			// flag is set.
			if (Embedded || BlazoredModal is null) {
				return;
			}

			// If anything was saved, even if it was later toggled back, the modal returns Ok with
			// SavedChanges so the caller knows to refresh.
			if (hasSavedChanges) {
				await BlazoredModal.CloseAsync(ModalResult.Ok(new ShopShipmentCostSetsComponentResult { SavedChanges = true }));
			} else {
				await BlazoredModal.SafeCancelAsync();
			}
		}

		/// <summary>
		/// Runs when the popup closes through its own close button. It routes through CloseAsync so
		/// that the modal result is still reported.
		/// </summary>
		private async Task OnPopupClosed()
		{
			if (!didOkOrCancel) {
				await CloseAsync();
			}
		}

		/// <summary>
		/// If a popup instance is disposed without OK or Cancel, the modal is still closed with the
		/// right result.
		/// </summary>
		public async ValueTask DisposeAsync()
		{
			if (!Embedded && !didOkOrCancel) {
				await CloseAsync();
			}
		}

		/// <summary>
		/// The flag decides the modal result later; the callback lets an embedding parent react
		/// right away.
		/// </summary>
		private async Task markSavedChangesAsync()
		{
			hasSavedChanges = true;

			if (OnSavedChanges.HasDelegate) {
				await OnSavedChanges.InvokeAsync();
			}
		}

		private static ShopShipmentCostSetEditModel clone(ShopShipmentCostSetEditModel source)
		{
			// A with-copy alone would share the CountryCodes list with the draft; copying the list
			// keeps later edits from changing both.
			return source with { CountryCodes = source.CountryCodes.ToList() };
		}

		/// <summary>
		/// Names are compared ordinally, and country codes are compared after sorting, so order
		/// doesn't matter but counts do. For example, ["FR","DE"] equals ["DE","FR"], but
		/// ["DE","DE"] does not equal ["DE"].
		/// </summary>
		private static bool shipmentCostSetEditModelsEqual(ShopShipmentCostSetEditModel left, ShopShipmentCostSetEditModel right)
		{
			return string.Equals(left.Name, right.Name, StringComparison.Ordinal)
				&& left.IsActive == right.IsActive
				&& left.IsCatchAllCountries == right.IsCatchAllCountries
				&& left.VatFactorToUse == right.VatFactorToUse
				&& left.CountryCodes.OrderBy(code => code).SequenceEqual(right.CountryCodes.OrderBy(code => code));
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// Embedded use renders only the list content, with no popup, header or footer buttons.
			if (Embedded) {
				builder.AddContent(0, shipmentCostSetsContent);
				return;
			}

			// The popup is always visible while the component exists; closing is handled through
			// the Closed callback and the modal instance.
			builder.OpenComponent<RalvenorDxPopup>(1);
			builder.AddAttribute(2, "AllowResize", true);
			builder.AddAttribute(3, "Visible", true);
			builder.AddAttribute(4, "ShowHeader", true);
			builder.AddAttribute(5, "ShowFooter", true);
			builder.AddAttribute(6, "ShowCloseButton", true);
			builder.AddAttribute(7, "MinWidth", "1120px");
			builder.AddAttribute(8, "MinHeight", "760px");
			builder.AddAttribute(9, "MaxWidth", "var(--zp-popup-max-width)");
			builder.AddAttribute(10, "MaxHeight", "var(--zp-popup-max-height)");
			builder.AddAttribute(11, "Width", "1280px");
			builder.AddAttribute(12, "Height", "820px");
			builder.AddAttribute(13, "AllowDrag", true);
			builder.AddAttribute(14, "Scrollable", true);
			// Clicking outside the popup doesn't close it, so a click outside can't drop unsaved
			// drafts.
			builder.AddAttribute(15, "CloseOnOutsideClick", false);
			builder.AddAttribute(16, "BodyCssClass", "zp-popup-body p-4");
			builder.AddAttribute(17, "Closed", EventCallback.Factory.Create<DevExpress.Blazor.PopupClosedEventArgs>(this, OnPopupClosed));
			builder.AddAttribute(18, "HeaderContentTemplate", (RenderFragment<DevExpress.Blazor.IPopupElementInfo>)(context => headerBuilder => {
				headerBuilder.AddContent(0, popupCaption);
			}));
			builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<DevExpress.Blazor.IPopupElementInfo>)(context => bodyBuilder => {
				bodyBuilder.OpenComponent<ShopLimitedInfoBar>(0);
				bodyBuilder.AddAttribute(1, "InsidePaddedBody", true);
				bodyBuilder.AddAttribute(2, "ChildContent", shipmentCostSetsContent);
				bodyBuilder.CloseComponent();
			}));
			builder.AddAttribute(20, "FooterContentTemplate", (RenderFragment<DevExpress.Blazor.IPopupElementInfo>)(context => footerBuilder => {
				footerBuilder.OpenElement(0, "div");
				footerBuilder.AddAttribute(1, "class", "d-flex w-100 justify-content-end gap-2");
				footerBuilder.OpenElement(2, "div");
				footerBuilder.AddAttribute(3, "class", "d-flex gap-2");

				footerBuilder.OpenElement(4, "button");
				footerBuilder.AddAttribute(5, "type", "button");
				footerBuilder.AddAttribute(6, "class", "btn btn-primary");
				// OK is disabled while a save runs, so SaveAndCloseAsync can't start twice; Cancel
				// is never disabled.
				footerBuilder.AddAttribute(7, "disabled", isSaving);
				footerBuilder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SaveAndCloseAsync));
				footerBuilder.AddContent(9, "OK");
				footerBuilder.CloseElement();

				footerBuilder.OpenElement(10, "button");
				footerBuilder.AddAttribute(11, "type", "button");
				footerBuilder.AddAttribute(12, "class", "btn btn-secondary");
				footerBuilder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseAsync));
				footerBuilder.AddContent(14, "Abbrechen");
				footerBuilder.CloseElement();

				footerBuilder.CloseElement();
				footerBuilder.CloseElement();
			}));
			builder.CloseComponent();
		}

		/// <summary>
		/// Renders the toolbar and the set grid, or only an error panel if the first load failed.
		/// </summary>
		private RenderFragment shipmentCostSetsContent => contentBuilder => {
			if (loadException is not null) {
				contentBuilder.OpenComponent<WizardFinishedErrorState>(0);
				contentBuilder.AddAttribute(1, "Title", "Versandarten konnten nicht geladen werden");
				contentBuilder.AddAttribute(2, "Message", loadException.GetMessageIntelligent());
				contentBuilder.AddAttribute(3, "Details", loadException.ToString());
				contentBuilder.CloseComponent();
				return;
			}

			contentBuilder.OpenElement(10, "div");
			// This id is what sweetAlertTargetSelector points at, so confirmation boxes are placed
			// inside this element.
			contentBuilder.AddAttribute(11, "id", sweetAlertTargetElementId);
			contentBuilder.AddAttribute(12, "class", "zp-shop-shipment-costs-root");
			contentBuilder.OpenElement(13, "div");
			contentBuilder.AddAttribute(14, "class", "zp-shop-shipment-costs-list");

			contentBuilder.OpenElement(15, "div");
			contentBuilder.AddAttribute(16, "class", "zp-shop-shipment-costs-toolbar");
			contentBuilder.OpenComponent<DevExpress.Blazor.DxToolbar>(17);
			contentBuilder.AddAttribute(18, "ItemRenderStyleMode", DevExpress.Blazor.ToolbarRenderStyleMode.Plain);
			contentBuilder.AddAttribute(19, "ChildContent", (RenderFragment)(toolbarBuilder => {
				toolbarBuilder.OpenComponent<DevExpress.Blazor.DxToolbarItem>(0);
				toolbarBuilder.AddAttribute(1, "Text", "Neu");
				toolbarBuilder.AddAttribute(2, "IconCssClass", "bi bi-plus");
				// Creating a set is blocked only by a running save, not by the selection.
				toolbarBuilder.AddAttribute(3, "Enabled", !isSaving);
				toolbarBuilder.AddAttribute(4, "Click", EventCallback.Factory.Create<DevExpress.Blazor.ToolbarItemClickEventArgs>(this, NewShipmentCostSetAsync));
				toolbarBuilder.CloseComponent();

				toolbarBuilder.OpenComponent<DevExpress.Blazor.DxToolbarItem>(10);
				toolbarBuilder.AddAttribute(11, "Text", "Bearbeiten");
				toolbarBuilder.AddAttribute(12, "IconCssClass", "bi bi-pencil");
				toolbarBuilder.AddAttribute(13, "Enabled", canEditShipmentCostSet);
				toolbarBuilder.AddAttribute(14, "Click", EventCallback.Factory.Create<DevExpress.Blazor.ToolbarItemClickEventArgs>(this, EditSelectedShipmentCostSetAsync));
				toolbarBuilder.CloseComponent();

				toolbarBuilder.OpenComponent<DevExpress.Blazor.DxToolbarItem>(20);
				toolbarBuilder.AddAttribute(21, "Text", "Aktiv/Inaktiv");
				toolbarBuilder.AddAttribute(22, "IconCssClass", "bi bi-toggle-on");
				toolbarBuilder.AddAttribute(23, "Enabled", canToggleShipmentCostSet);
				toolbarBuilder.AddAttribute(24, "Click", EventCallback.Factory.Create<DevExpress.Blazor.ToolbarItemClickEventArgs>(this, ToggleActiveSelectedShipmentCostSetsAsync));
				toolbarBuilder.CloseComponent();

				toolbarBuilder.OpenComponent<DevExpress.Blazor.DxToolbarItem>(30);
				toolbarBuilder.AddAttribute(31, "Text", "Löschen");
				toolbarBuilder.AddAttribute(32, "IconCssClass", "bi bi-trash");
				toolbarBuilder.AddAttribute(33, "BeginGroup", true);
				toolbarBuilder.AddAttribute(34, "Enabled", canDeleteShipmentCostSet);
				toolbarBuilder.AddAttribute(35, "Click", EventCallback.Factory.Create<DevExpress.Blazor.ToolbarItemClickEventArgs>(this, DeleteSelectedShipmentCostSetsAsync));
				toolbarBuilder.CloseComponent();
			}));
			contentBuilder.CloseComponent();
			contentBuilder.CloseElement();

			contentBuilder.OpenComponent<DevExpress.Blazor.DxGrid>(30);
			contentBuilder.AddAttribute(31, "CssClass", "zp-shop-shipment-costs-grid");
			contentBuilder.AddAttribute(32, "VirtualScrollingEnabled", true);
			// The grid gets the list object itself; fillShipmentCostSets assigns a new list, and
			// refreshSelectedSetRow replaces one entry in place.
			contentBuilder.AddAttribute(33, "Data", shipmentCostSets);
			contentBuilder.AddAttribute(34, "FocusedRowEnabled", true);
			contentBuilder.AddAttribute(35, "FocusedRowChanged", EventCallback.Factory.Create<DevExpress.Blazor.GridFocusedRowChangedEventArgs>(this, OnFocusedShipmentCostSetRowChanged));
			contentBuilder.AddAttribute(36, "RowDoubleClick", EventCallback.Factory.Create<DevExpress.Blazor.GridRowClickEventArgs>(this, OnShipmentCostSetRowDoubleClick));
			contentBuilder.AddAttribute(37, "AllowSelectRowByClick", true);
			contentBuilder.AddAttribute(38, "SelectionMode", DevExpress.Blazor.GridSelectionMode.Multiple);
			// Rows are identified by Key. Reloads, refocusing and refreshSelectedSetRow all match
			// rows by this same key.
			contentBuilder.AddAttribute(39, "KeyFieldName", "Key");
			contentBuilder.AddAttribute(40, "SearchTextParseMode", DevExpress.Blazor.GridSearchTextParseMode.ExactMatch);
			contentBuilder.AddAttribute(41, "ColumnResizeMode", DevExpress.Blazor.GridColumnResizeMode.NextColumn);
			contentBuilder.AddAttribute(42, "HighlightRowOnHover", true);
			contentBuilder.AddAttribute(43, "TextWrapEnabled", false);
			contentBuilder.AddAttribute(44, "SelectedDataItems", selectedShipmentCostSetItems);
			// A change in the grid's multi-selection only updates the selection list; the drafts
			// follow the focused row through FocusedRowChanged instead.
			contentBuilder.AddAttribute(45, "SelectedDataItemsChanged", EventCallback.Factory.Create<IReadOnlyList<object>>(this, value => { selectedShipmentCostSetItems = value; }));
			contentBuilder.AddAttribute(46, "Columns", (RenderFragment)(columnsBuilder => {
				columnsBuilder.OpenComponent<DevExpress.Blazor.DxGridSelectionColumn>(0);
				columnsBuilder.AddAttribute(1, "Width", "32");
				columnsBuilder.AddAttribute(2, "MinWidth", 32);
				columnsBuilder.AddAttribute(3, "AllowReorder", (bool?)false);
				columnsBuilder.AddAttribute(4, "AllowSelectAll", true);
				columnsBuilder.CloseComponent();

				columnsBuilder.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(10);
				columnsBuilder.AddAttribute(11, "FieldName", "IsActive");
				columnsBuilder.AddAttribute(12, "Caption", "Aktiv");
				columnsBuilder.AddAttribute(13, "Width", "54");
				columnsBuilder.AddAttribute(14, "MinWidth", 54);
				columnsBuilder.AddAttribute(15, "AllowGroup", (bool?)false);
				columnsBuilder.CloseComponent();

				columnsBuilder.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(20);
				columnsBuilder.AddAttribute(21, "FieldName", "Name");
				columnsBuilder.AddAttribute(22, "Caption", "Name");
				columnsBuilder.AddAttribute(23, "Width", "38%");
				columnsBuilder.AddAttribute(24, "MinWidth", 180);
				columnsBuilder.AddAttribute(25, "AllowGroup", (bool?)false);
				columnsBuilder.AddAttribute(26, "CellDisplayTemplate", (RenderFragment<DevExpress.Blazor.GridDataColumnCellDisplayTemplateContext>)(cellContext => cellBuilder => {
					ShopShipmentCostSetsComponentRow row = (ShopShipmentCostSetsComponentRow)cellContext.DataItem;
					cellBuilder.OpenElement(0, "span");
					cellBuilder.AddAttribute(1, "class", row.RowCssClass);
					cellBuilder.AddContent(2, row.Name);
					cellBuilder.CloseElement();
				}));
				columnsBuilder.CloseComponent();

				columnsBuilder.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(30);
				columnsBuilder.AddAttribute(31, "FieldName", "Countries");
				columnsBuilder.AddAttribute(32, "Caption", "Länder");
				columnsBuilder.AddAttribute(33, "Width", "30%");
				columnsBuilder.AddAttribute(34, "MinWidth", 150);
				columnsBuilder.AddAttribute(35, "AllowGroup", (bool?)false);
				columnsBuilder.AddAttribute(36, "CellDisplayTemplate", (RenderFragment<DevExpress.Blazor.GridDataColumnCellDisplayTemplateContext>)(cellContext => cellBuilder => {
					ShopShipmentCostSetsComponentRow row = (ShopShipmentCostSetsComponentRow)cellContext.DataItem;
					cellBuilder.OpenElement(0, "span");
					cellBuilder.AddAttribute(1, "class", row.RowCssClass);
					cellBuilder.AddContent(2, row.Countries);
					cellBuilder.CloseElement();
				}));
				columnsBuilder.CloseComponent();

				columnsBuilder.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(40);
				columnsBuilder.AddAttribute(41, "FieldName", "Ranges");
				columnsBuilder.AddAttribute(42, "Caption", "Bereiche");
				columnsBuilder.AddAttribute(43, "Width", "32%");
				columnsBuilder.AddAttribute(44, "MinWidth", 150);
				columnsBuilder.AddAttribute(45, "AllowGroup", (bool?)false);
				columnsBuilder.AddAttribute(46, "CellDisplayTemplate", (RenderFragment<DevExpress.Blazor.GridDataColumnCellDisplayTemplateContext>)(cellContext => cellBuilder => {
					ShopShipmentCostSetsComponentRow row = (ShopShipmentCostSetsComponentRow)cellContext.DataItem;
					cellBuilder.OpenElement(0, "span");
					cellBuilder.AddAttribute(1, "class", row.RowCssClass);
					cellBuilder.AddContent(2, row.Ranges);
					cellBuilder.CloseElement();
				}));
				columnsBuilder.CloseComponent();

				columnsBuilder.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(50);
				// Hidden column kept in the grid's column set; it is not displayed and can't be
				// grouped.
				columnsBuilder.AddAttribute(51, "FieldName", "FilterSearchString");
				columnsBuilder.AddAttribute(52, "Visible", false);
				columnsBuilder.AddAttribute(53, "AllowGroup", (bool?)false);
				columnsBuilder.CloseComponent();
			}));
			contentBuilder.AddAttribute(47, "EmptyDataAreaTemplate", (RenderFragment<DevExpress.Blazor.GridEmptyDataAreaTemplateContext>)(emptyContext => emptyBuilder => {
				emptyBuilder.OpenElement(0, "span");
				emptyBuilder.AddContent(1, DxGridHelper.GetEmptyDataAreaMessage<ShopShipmentCostSetsComponentRow>(emptyContext.Grid));
				emptyBuilder.CloseElement();
			}));
			// Gives focusSelectedRow the grid instance once it has rendered.
			contentBuilder.AddComponentReferenceCapture(48, value => shipmentCostSetsGrid = (DevExpress.Blazor.DxGrid)value);
			contentBuilder.CloseComponent();

			contentBuilder.CloseElement();
			contentBuilder.CloseElement();
		};
	}
}
