/*
 * Edits one shipment cost set inside a Blazor modal, together with its price-based and
 * weight-based cost ranges. On the first parameter set, the component builds an editable copy of
 * the set, a snapshot of that copy, the country options and the two range lists, all through the
 * coordinator. Range dialogs, deletes and toggles take effect immediately. Name, country and VAT
 * edits stay in the draft until SaveAsync applies and stores them. The editModel/originalEditModel
 * pair decides whether a draft is unsaved. The hasSavedChanges flag decides whether the modal
 * closes with Ok or cancel. The didOkOrCancel flag lets the modal be closed only once, whether by
 * button, popup close or dispose.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.WinForms;
using NorvoFen.Main.Shop.UI.Articles;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.BlazoredModals;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using MainHost = NorvoFen.Main.AppHost.MainHost;


namespace NorvoFen.Main.Shop.UI.ShipmentCosts;

/// <summary>
/// Editor für Versandkostengruppen im Shop-Kontext.
/// </summary>
public sealed partial class ShopShipmentCostSetComponent : RalvenorComponentBase, IAsyncDisposable
{
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = null!;

	[Inject] private IModalService Modal { get; set; } = null!;

	/// <summary>
	/// Rechtlicher Einheit der Versandkosten
	/// </summary>
	[Parameter]
	public ShopLegalEntityModel? LegalEntity { get; set; }

	/// <summary>
	/// Versandkostengruppe, die editiert werden soll
	/// </summary>
	[Parameter]
	public ShopShipmentCostSetModel? ShipmentCostSet { get; set; }

	/// <summary>
	/// Flag, ob es sich um ein neues Model handelt
	/// </summary>
	[Parameter]
	public bool IsNewModel { get; set; }

	/// <summary>
	/// Überschrift.
	/// </summary>
	[Parameter]
	public string? Caption { get; set; }

	/// <summary>
	/// A per-instance unique element id, so that confirmation boxes attach to this component's own
	/// element through sweetAlertTargetSelector.
	/// </summary>
	private readonly string sweetAlertTargetElementId = $"{nameof(ShopShipmentCostSetComponent)}-{Guid.NewGuid():N}";
	private Exception? loadException;
	/// <summary>
	/// Set by CloseAsync so that OnPopupClosed and DisposeAsync do not close the modal a second
	/// time.
	/// </summary>
	private bool didOkOrCancel;
	/// <summary>
	/// Makes OnParametersSet load data only once, so later parameter updates do not overwrite edits
	/// in progress.
	/// </summary>
	private bool initialized;
	/// <summary>
	/// Becomes true once anything has been persisted (range dialog, delete, toggle or save) and
	/// makes CloseAsync return Ok instead of cancel.
	/// </summary>
	private bool hasSavedChanges;
	private bool isSaving;
	private List<ShopShipmentCountryOption> countryOptions = [];
	/// <summary>
	/// The selection lists are typed as object for grid binding; selectedShipmentCostRows filters
	/// them back to rows.
	/// </summary>
	private IReadOnlyList<object>? selectedCountryDataItems;
	private IReadOnlyList<object>? selectedPriceShipmentCostItems;
	private IReadOnlyList<object>? selectedWeightShipmentCostItems;
	private ShopShipmentCostSetEditModel? editModel;
	/// <summary>
	/// Snapshot of the draft as last loaded or successfully saved; compared with editModel in
	/// hasUnsavedDraftChanges.
	/// </summary>
	private ShopShipmentCostSetEditModel? originalEditModel;
	private List<ShopShipmentCostComponentRow> priceShipmentCosts = [];
	private List<ShopShipmentCostComponentRow> weightShipmentCosts = [];
	private ShopShipmentCostComponentRow? selectedPriceShipmentCost;
	private ShopShipmentCostComponentRow? selectedWeightShipmentCost;

	/// <summary>
	/// Every coordinator use goes through this, so a missing shop context surfaces as an exception
	/// at that point.
	/// </summary>
	private ShopContext shopContext => MainHost.Instance.ShopContext
		?? throw new InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");

	private WebProject project => MainHost.Instance.Project;

	/// <summary>
	/// On first access, writes the default entity back into the LegalEntity parameter, so later
	/// accesses reuse the same instance.
	/// </summary>
	private ShopLegalEntityModel legalEntity => LegalEntity ??= new ShopLegalEntityController(shopContext).GetDefaultEntity();

	/// <summary>
	/// Each access creates a new coordinator, so this component keeps no coordinator state between
	/// calls.
	/// </summary>
	private ShopShipmentCostSetsEditCoordinator coordinator => new(shopContext);

	private string popupCaption => Caption ?? (IsNewModel ? "Versandart anlegen" : ShipmentCostSet?.Name ?? "Versandart");

	private string priceBasedTabText => $"Preisbasiert ({priceShipmentCosts.Count})";

	private string weightBasedTabText => $"Gewichtsbasiert ({weightShipmentCosts.Count})";

	/// <summary>
	/// Bound to the country grid; every selection change immediately rewrites
	/// editModel.CountryCodes.
	/// </summary>
	private IReadOnlyList<object>? selectedCountryItems
	{
		get => selectedCountryDataItems;
		set
		{
			selectedCountryDataItems = value;
			syncSelectedCountriesToEditModel();
		}
	}

	/// <summary>
	/// False while either model is null, so nothing counts as unsaved before loading has succeeded.
	/// </summary>
	private bool hasUnsavedDraftChanges
		=> editModel is not null
			&& originalEditModel is not null
			&& !shipmentCostSetEditModelsEqual(editModel, originalEditModel);

	/// <summary>
	/// Value is the position in GetVatFactors, not the factor itself. Non-selectable factors are
	/// dropped, and duplicate factors keep only their first index. For example, with selectable
	/// factors at indexes 1, 2 and 3 where 2 and 3 are equal, options for indexes 1 and 2 remain.
	/// If nothing remains, a single "0 %" option with index 0 is offered.
	/// </summary>
	private IReadOnlyList<VatFactorOption> vatFactorOptions =>
		
		
		legalEntity.GetVatFactors()
		.Select((factor, index) => new { Factor = factor, Index = index })
		.Where(item => item.Factor.IsSelectableVatFactor())
		.GroupBy(item => item.Factor)
		.Select(group => group.First())
		.Select(item => new VatFactorOption(
			$"{(item.Factor * 100m).Round()} %",
			item.Index))
		.ToArray() is { Length: > 0 } options
		? options
		: [new VatFactorOption("0 %", 0)];

	/// <inheritdoc />
	protected override void OnParametersSet()
	{
		base.OnParametersSet();

		if (initialized)
		{
			return;
		}

		initialized = true;

		// Load errors are kept in loadException instead of being thrown, and a missing
		// ShipmentCostSet takes the same path.
		try
		{
			if (ShipmentCostSet is null)
			{
				throw new InvalidOperationException("Es wurde keine Versandart übergeben.");
			}

			// The edit model must exist first, because fillCountryOptions reads
			// editModel.CountryCodes.
			fillEditModel();
			fillCountryOptions();
			fillShipmentCosts();
		}
		catch (Exception ex)
		{
			loadException = ex;
		}
	}

	private void fillEditModel()
	{
		if (ShipmentCostSet is null)
		{
			return;
		}

		editModel = coordinator.CreateEditModel(ShipmentCostSet);
		// The clone gets its own CountryCodes list, so later draft edits do not change the
		// snapshot.
		originalEditModel = clone(editModel);
	}

	private void fillCountryOptions()
	{
		if (ShipmentCostSet is null || editModel is null)
		{
			countryOptions = [];
			selectedCountryDataItems = [];
			return;
		}

		countryOptions = coordinator.GetCountryOptions(legalEntity, ShipmentCostSet);
		// Stored codes that have no matching option are not selected.
		var selectedCountryCodes = editModel.CountryCodes.ToHashSet();
		selectedCountryDataItems = countryOptions
			.Where(option => selectedCountryCodes.Contains(option.CountryCode))
			.Cast<object>()
			.ToList();
	}

	/// <summary>
	/// Reloads both lists from the coordinator and recomputes focus per kind. If preferredModel has
	/// this kind, it is matched by reference or Id. Otherwise, the earlier focus is kept by Key,
	/// falling back to the first row or null.
	/// </summary>
	private void fillShipmentCosts(ShopShipmentCostModel? preferredModel = null)
	{
		if (ShipmentCostSet is null)
		{
			priceShipmentCosts = [];
			weightShipmentCosts = [];
			selectedPriceShipmentCost = null;
			selectedWeightShipmentCost = null;
			selectedPriceShipmentCostItems = [];
			selectedWeightShipmentCostItems = [];
			return;
		}

		priceShipmentCosts = coordinator
			.LoadShipmentCosts(ShipmentCostSet, ShopShipmentCostKind.Price, project)
			.Select(viewModel => new ShopShipmentCostComponentRow(viewModel))
			.ToList();

		weightShipmentCosts = coordinator
			.LoadShipmentCosts(ShipmentCostSet, ShopShipmentCostKind.Weight, project)
			.Select(viewModel => new ShopShipmentCostComponentRow(viewModel))
			.ToList();

		// For example, after editing a price range with Id 5, the reloaded row with Id 5 is
		// focused even though it is a new object. If no row matches, focus is null with no
		// fallback to the first row.
		selectedPriceShipmentCost = preferredModel?.Kind == ShopShipmentCostKind.Price
			? priceShipmentCosts.FirstOrDefault(row => row.ViewModel.Model == preferredModel || row.ViewModel.Model.Id == preferredModel.Id)
			: priceShipmentCosts.FirstOrDefault(row => row.Key == selectedPriceShipmentCost?.Key)
				?? priceShipmentCosts.FirstOrDefault();

		selectedWeightShipmentCost = preferredModel?.Kind == ShopShipmentCostKind.Weight
			? weightShipmentCosts.FirstOrDefault(row => row.ViewModel.Model == preferredModel || row.ViewModel.Model.Id == preferredModel.Id)
			: weightShipmentCosts.FirstOrDefault(row => row.Key == selectedWeightShipmentCost?.Key)
				?? weightShipmentCosts.FirstOrDefault();

		// Any multi-selection collapses to the single focused row after a reload.
		selectedPriceShipmentCostItems = selectedPriceShipmentCost is not null
			? [selectedPriceShipmentCost]
			: [];

		selectedWeightShipmentCostItems = selectedWeightShipmentCost is not null
			? [selectedWeightShipmentCost]
			: [];

	}

	/// <summary>
	/// Moving the focus replaces a multi-selection with just the focused row.
	/// </summary>
	private async Task OnFocusedPriceShipmentCostRowChanged(GridFocusedRowChangedEventArgs args)
	{
		if (args.DataItem is ShopShipmentCostComponentRow row)
		{
			selectedPriceShipmentCost = row;
			selectedPriceShipmentCostItems = [row];
			await InvokeAsync(StateHasChanged);
		}
	}

	private async Task OnFocusedWeightShipmentCostRowChanged(GridFocusedRowChangedEventArgs args)
	{
		if (args.DataItem is ShopShipmentCostComponentRow row)
		{
			selectedWeightShipmentCost = row;
			selectedWeightShipmentCostItems = [row];
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Selects the clicked row first, because EditSelectedShipmentCostAsync reads the current
	/// selection.
	/// </summary>
	private async Task OnPriceShipmentCostRowDoubleClick(GridRowClickEventArgs args)
	{
		if (args.Grid.GetDataItem(args.VisibleIndex) is ShopShipmentCostComponentRow row)
		{
			selectedPriceShipmentCost = row;
			selectedPriceShipmentCostItems = [row];
			await EditSelectedShipmentCostAsync(ShopShipmentCostKind.Price);
		}
	}

	private async Task OnWeightShipmentCostRowDoubleClick(GridRowClickEventArgs args)
	{
		if (args.Grid.GetDataItem(args.VisibleIndex) is ShopShipmentCostComponentRow row)
		{
			selectedWeightShipmentCost = row;
			selectedWeightShipmentCostItems = [row];
			await EditSelectedShipmentCostAsync(ShopShipmentCostKind.Weight);
		}
	}

	/// <summary>
	/// Neu ist der Knopf zum Anlegen eines neuen Preis/Gewichts-Eintrags.
	/// </summary>
	private async Task NewShipmentCostAsync(ShopShipmentCostKind kind)
	{
		// The dialog gets a null model and the new flag. Only a saved result changes anything
		// here.
		if (ShipmentCostSet is null)
		{
			return;
		}
		
		var result =  await ShopShipmentCostComponentHelper.ShowShopShipmentCostComponent(
			Modal,
			legalEntity,
			ShipmentCostSet,
			kind,
			null,
			true,
			kind == ShopShipmentCostKind.Price ? "Preisbereich anlegen" : "Gewichtsbereich anlegen"
			);
		
		if (result?.SavedChanges != true)
		{
			return;
		}

		// A range saved for a brand-new set needs the set in the legal entity's list as well.
		addShipmentCostSetToLegalEntityIfNeeded();
		hasSavedChanges = true;
		fillShipmentCosts();
		await InvokeAsync(StateHasChanged);
	}

	private async Task EditSelectedShipmentCostAsync(ShopShipmentCostKind kind)
	{
		if (ShipmentCostSet is null)
		{
			return;
		}

		// With several rows selected, only the first one is edited.
		var row = selectedShipmentCostRows(kind).FirstOrDefault();
		if (row is null)
		{
			return;
		}

		var result = await ShopShipmentCostComponentHelper.ShowShopShipmentCostComponent(
			Modal,
			legalEntity,
			ShipmentCostSet,
			kind,
			row.ViewModel.Model,
			false,
			kind == ShopShipmentCostKind.Price ? "Preisbereich bearbeiten" : "Gewichtsbereich bearbeiten");

		if (result?.SavedChanges != true)
		{
			return;
		}

		hasSavedChanges = true;
		// Passing the edited model keeps the focus on that range after the reload.
		fillShipmentCosts(row.ViewModel.Model);
		await InvokeAsync(StateHasChanged);
	}

	private async Task DeleteSelectedShipmentCostsAsync(ShopShipmentCostKind kind)
	{
		if (ShipmentCostSet is null)
		{
			return;
		}

		var rows = selectedShipmentCostRows(kind);
		if (rows.Count <= 0)
		{
			return;
		}

		// The box defaults to No (Button2), and the text switches between singular and plural by
		// row count.
		var result = await Modal.ShowMessageBox(
			Swal,
			new MessageBoxComponentInformation
			{
				Text = rows.Count == 1
					? "Möchten Sie den Versandkosten-Bereich wirklich endgültig löschen?"
					: "Möchten Sie die Versandkosten-Bereiche wirklich endgültig löschen?",
				Caption = RuntimeBaseConfiguration.ApplicationTitle,
				Buttons = System.Windows.Forms.MessageBoxButtons.YesNo,
				Icon = System.Windows.Forms.MessageBoxIcon.Question,
				DefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button2,
				SweetAlertTarget = sweetAlertTargetSelector,
			});

		if (result.Result != System.Windows.Forms.DialogResult.Yes)
		{
			return;
		}

		try
		{
			// Failures are only reported, but the UI refreshes in either case.
			coordinator.DeleteShipmentCosts(ShipmentCostSet, rows.Select(row => row.ViewModel));
			hasSavedChanges = true;
			fillShipmentCosts();
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}

		await InvokeAsync(StateHasChanged);
	}

	private async Task ToggleActiveSelectedShipmentCostsAsync(ShopShipmentCostKind kind)
	{
		// Unlike the other actions, this does not require ShipmentCostSet.
		var rows = selectedShipmentCostRows(kind);
		if (rows.Count <= 0)
		{
			return;
		}

		try
		{
			coordinator.ToggleShipmentCosts(rows.Select(row => row.ViewModel));
			hasSavedChanges = true;
			// After toggling, the focus goes to the first toggled range.
			fillShipmentCosts(rows.First().ViewModel.Model);
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}

		await InvokeAsync(StateHasChanged);
	}

	private bool canEditShipmentCosts(ShopShipmentCostKind kind)
	{
		// Editing needs exactly one selected row. All three checks are false while a save runs.
		return selectedShipmentCostRows(kind).Count == 1 && !isSaving;
	}

	private bool canToggleShipmentCosts(ShopShipmentCostKind kind)
	{
		return selectedShipmentCostRows(kind).Count > 0 && !isSaving;
	}

	private bool canDeleteShipmentCosts(ShopShipmentCostKind kind)
	{
		return selectedShipmentCostRows(kind).Count > 0 && !isSaving;
	}

	private string sweetAlertTargetSelector => $"#{sweetAlertTargetElementId}";

	private IReadOnlyList<ShopShipmentCostComponentRow> selectedShipmentCostRows(ShopShipmentCostKind kind)
	{
		var selectedItems = kind == ShopShipmentCostKind.Price
			? selectedPriceShipmentCostItems
			: selectedWeightShipmentCostItems;
		var focusedRow = kind == ShopShipmentCostKind.Price
			? selectedPriceShipmentCost
			: selectedWeightShipmentCost;

		// The focused row is used only when the selection list is null. An empty list stays empty,
		// and non-row items are dropped.
		return selectedItems?.OfType<ShopShipmentCostComponentRow>().ToList()
			?? (focusedRow is null ? [] : [focusedRow]);
	}

	private async Task SaveAsync()
	{
		if (ShipmentCostSet is null || editModel is null)
		{
			return;
		}

		try
		{
			isSaving = true;
			// Syncs the countries first, so the latest grid selection is part of what is stored.
			syncSelectedCountriesToEditModel();
			coordinator.ApplyEditModel(ShipmentCostSet, editModel);
			coordinator.Store(ShipmentCostSet);
			addShipmentCostSetToLegalEntityIfNeeded();
			IsNewModel = false;
			hasSavedChanges = true;
			// The snapshot resets only on success. After an exception the draft still counts as
			// unsaved.
			originalEditModel = clone(editModel);
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
		finally
		{
			isSaving = false;
		}

		await InvokeAsync(StateHasChanged);
	}

	private async Task SaveAndCloseAsync()
	{
		// Saves only when the set is new or the draft differs from the snapshot.
		if (IsNewModel || hasUnsavedDraftChanges)
		{
			await SaveAsync();
		}

		// A failed save leaves IsNewModel true or the draft unsaved, so the modal stays open.
		if (!isSaving && !IsNewModel && !hasUnsavedDraftChanges)
		{
			await CloseAsync();
		}
	}

	private void syncSelectedCountriesToEditModel()
	{
		if (editModel is null)
		{
			return;
		}

		// Only enabled options count, duplicates are removed, and a null selection yields an empty
		// list.
		editModel.CountryCodes = selectedCountryDataItems?
			.OfType<ShopShipmentCountryOption>()
			.Where(option => option.IsEnabled)
			.Select(option => option.CountryCode)
			.Distinct()
			.ToList() ?? [];
	}

	private void addShipmentCostSetToLegalEntityIfNeeded()
	{
		if (ShipmentCostSet is null)
		{
			return;
		}

		// Creates the list when it is missing. Matching by reference or Id prevents adding the
		// same set twice.
		legalEntity.ShipmentCostSets ??= [];

		if (!legalEntity.ShipmentCostSets.Any(model => model == ShipmentCostSet || model.Id == ShipmentCostSet.Id))
		{
			legalEntity.ShipmentCostSets.Add(ShipmentCostSet);
		}
	}
	
	private async Task CloseAsync()
	{
		didOkOrCancel = true;

		// Returns Ok whenever anything was persisted, even if the current draft was left unsaved.
		if (hasSavedChanges)
		{
			await BlazoredModal.CloseAsync(ModalResult.Ok(new ShopShipmentCostSetComponentResult
			{
				SavedChanges = true,
			}));
		}
		else
		{
			await BlazoredModal.SafeCancelAsync();
		}
	}

	private async Task OnPopupClosed()
	{
		// Closing the popup without a button click still ends the modal through CloseAsync.
		if (!didOkOrCancel)
		{
			await CloseAsync();
		}
	}

	/// <inheritdoc />
	public async ValueTask DisposeAsync()
	{
		// Disposing before any close also closes the modal, at most once because of didOkOrCancel.
		if (!didOkOrCancel)
		{
			await CloseAsync();
		}
	}

	private static ShopShipmentCostSetEditModel clone(ShopShipmentCostSetEditModel source)
	{
		// The record copy is shallow, so CountryCodes gets a fresh list to keep the two models
		// separate.
		return source with
		{
			CountryCodes = source.CountryCodes.ToList(),
		};
	}

	private static bool shipmentCostSetEditModelsEqual(
		ShopShipmentCostSetEditModel left,
		ShopShipmentCostSetEditModel right)
	{
		// Names compare ordinally and country codes regardless of order: ["DE","AT"] equals
		// ["AT","DE"], but a duplicated code changes the result.
		return string.Equals(left.Name, right.Name, StringComparison.Ordinal)
			&& left.IsActive == right.IsActive
			&& left.IsCatchAllCountries == right.IsCatchAllCountries
			&& left.VatFactorToUse == right.VatFactorToUse
			&& left.CountryCodes.OrderBy(code => code).SequenceEqual(right.CountryCodes.OrderBy(code => code));
	}

	/// <summary>
	/// Einfache UI-Option für die Mehrwertsteuer-Auswahl.
	/// </summary>
	/// <param name="Name">Anzeigename.</param>
	/// <param name="Value">Wert.</param>
	private sealed record VatFactorOption(string Name, int Value);
}
