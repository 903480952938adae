/*
 * Edits a shop discount in a modal popup. On the first parameter set it builds an edit model from
 * the passed Discount through the coordinator and keeps a cloned baseline to detect unsaved
 * changes. Saving writes the edit model back into Discount and stores it, but only for a new
 * discount or a changed draft. Every exit path goes through CloseAsync, which returns an Ok result
 * after a successful save and cancels otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Zeta.VoyagerLibrary.Core.Tools;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.Discounts;

public sealed partial class ShopDiscountComponent : RalvenorComponentBase, IAsyncDisposable
{
	private Exception? loadException;
	private bool didOkOrCancel;
	private bool initialized;
	private bool hasSavedChanges;
	private bool isSaving;
	private ShopDiscountEditModel? editModel;
	private ShopDiscountEditModel? originalEditModel;

	[CascadingParameter] private BlazoredModalInstance? BlazoredModal { get; set; }
	[Parameter]          public ShopDiscountModel? Discount { get; set; }
	[Parameter]          public bool               IsNewModel { get; set; }
	[Parameter]          public string?            Caption { get; set; }

	private ShopContext shopContext => MainHost.Instance.ShopContext ?? throw new InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");
	/// <summary>
	/// A new coordinator is created on every access, bound to the current shop context; access
	/// throws if no context exists.
	/// </summary>
	private ShopDiscountsEditCoordinator coordinator => new(shopContext);

	private string popupCaption           => Caption ?? (IsNewModel ? "Gutschein anlegen" : "Gutschein bearbeiten");
	/// <summary>
	/// When editModel is null the lifted comparison yields false, so the selector stays hidden.
	/// </summary>
	private bool   showLegalEntitySelector => editModel?.LegalEntities.Count > 1 && new ShopSettingsController(shopContext).CalculatedUseSimpleOnlineShop == false;
	private string amountUnit             => editModel?.AmountMode == ShopAmountMode.Value ? editModel.SelectedCurrencyCode() : "%";

	private decimal selectedAmount
	{
		get => editModel?.SelectedAmount() ?? 0;
		set => editModel?.SetSelectedAmount(value);
	}

	/// <summary>
	/// Compares against the baseline taken at load or after the last successful save.
	/// </summary>
	private bool hasUnsavedDraftChanges => editModel != null && originalEditModel != null && !discountEditModelsEqual(editModel, originalEditModel);

	private bool canSave
	{
		get
		{
			if (editModel == null) { return false; }
			// Validate reports problems by throwing, so any exception means the draft is not
			// savable. The check runs on every read, and a missing Discount is validated with id
			// 0.
			try
			{
				coordinator.Validate(editModel, Discount?.Id ?? 0);
				return true;
			}
			catch
			{
				return false;
			}
		}
	}

	private IReadOnlyList<AmountModeOption> amountModeOptions =>
	[
		new("Betrag", ShopAmountMode.Value),
		new("%", ShopAmountMode.Percentage)
	];

	private IReadOnlyList<LegalEntityOption> legalEntityOptions => editModel?.LegalEntities.Select(entity => new LegalEntityOption(entity.SelectedLegalEntityText(), entity.Id)).ToArray() ?? [];

	protected override void OnParametersSet()
	{
		base.OnParametersSet();
		// Builds the edit model once, so later parameter updates do not overwrite the user's
		// edits.
		if (initialized) { return; }

		initialized = true;
		try
		{
			if (Discount == null) { throw new InvalidOperationException("Es wurde kein Gutschein übergeben."); }
			editModel         = coordinator.CreateEditModel(Discount);
			originalEditModel = clone(editModel);
		}
		catch (Exception ex)
		{
			// The failure is kept for display instead of being propagated from the lifecycle
			// method.
			loadException = ex;
		}
	}

	private async Task SaveAndCloseAsync()
	{
		if (Discount == null || editModel == null) { return; }

		// An existing discount without changes is not stored again; the popup just closes.
		if (IsNewModel || hasUnsavedDraftChanges)
		{
			try
			{
				isSaving = true;
				coordinator.ApplyEditModel(Discount, editModel);
				coordinator.Store(Discount);
				IsNewModel          = false;
				hasSavedChanges     = true;
				// Re-baselines so hasUnsavedDraftChanges reads false after the store.
				originalEditModel   = clone(editModel);
			}
			catch (Exception ex)
			{
				// On failure the popup stays open, and IsNewModel and hasSavedChanges keep their
				// values.
				MainHost.Instance.NotifyAboutException(ex);
				return;
			}
			finally
			{
				isSaving = false;
			}
		}

		await CloseAsync();
	}

	private async Task CloseAsync()
	{
		// Set first so that OnPopupClosed and DisposeAsync do not run the close logic a second
		// time.
		didOkOrCancel = true;
		if (hasSavedChanges)
		{
			await BlazoredModal!.CloseAsync(ModalResult.Ok(new ShopDiscountComponentResult { SavedChanges = true }));
			return;
		}

		await BlazoredModal.SafeCancelAsync();
	}

	private async Task OnPopupClosed()
	{
		if (didOkOrCancel == false) { await CloseAsync(); }
	}

	public async ValueTask DisposeAsync()
	{
		if (didOkOrCancel == false) { await CloseAsync(); }
	}

	/// <summary>
	/// `with` copies the record shallowly, so the list and the dictionary are replaced by new
	/// copies. Otherwise edits to the draft would also change the baseline. The copied dictionary
	/// uses case-insensitive keys.
	/// </summary>
	private static ShopDiscountEditModel clone(ShopDiscountEditModel source)
		=> source with
		{
			LegalEntities        = source.LegalEntities.ToList(),
			AmountByCurrencyCode = new Dictionary<string, decimal>(source.AmountByCurrencyCode, StringComparer.OrdinalIgnoreCase)
		};

	/// <summary>
	/// Dates are compared by calendar day only, and Code is compared case-sensitively. Amounts must
	/// match in count, and each left key must be found through the right dictionary's comparer with
	/// an equal value.
	/// </summary>
	private static bool discountEditModelsEqual(ShopDiscountEditModel left, ShopDiscountEditModel right)
	{
		return string.Equals(left.Code, right.Code, StringComparison.Ordinal)
		       && left.AmountMode == right.AmountMode
		       && left.IsActive == right.IsActive
		       && left.NoEndDate == right.NoEndDate
		       && left.ValidFrom.Date == right.ValidFrom.Date
		       && left.ValidUntil.Date == right.ValidUntil.Date
		       && left.LimitCount == right.LimitCount
		       && left.UsageCount == right.UsageCount
		       && left.SelectedLegalEntityId == right.SelectedLegalEntityId
		       && left.AmountByCurrencyCode.Count == right.AmountByCurrencyCode.Count
		       && left.AmountByCurrencyCode.All(item => right.AmountByCurrencyCode.TryGetValue(item.Key, out var otherValue) && item.Value == otherValue);
	}

	private sealed record AmountModeOption(string Name, ShopAmountMode Value);
	private sealed record LegalEntityOption(string Name, int? Value);
}
