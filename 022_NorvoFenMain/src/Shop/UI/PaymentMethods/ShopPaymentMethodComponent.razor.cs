/*
 * Edits one shop payment method in a modal dialog. On the first parameter set it builds an edit
 * model from the payment method through a coordinator and keeps a copy as the baseline. Saving
 * writes the draft back and stores it only when the method is new or the draft differs from that
 * baseline, then links the method to the legal entity. Closing returns Ok with SavedChanges after
 * any save and cancels otherwise. Popup closing and disposal close the modal only if no explicit
 * close ran first.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.UI.Articles;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

namespace NorvoFen.Main.Shop.UI.PaymentMethods;

public sealed partial class ShopPaymentMethodComponent : RalvenorComponentBase, IAsyncDisposable
{
	[CascadingParameter]
	BlazoredModalInstance BlazoredModal { get; set; } = null!;

	[Parameter]
	public ShopLegalEntityModel LegalEntity { get; set; } = null!;

	[Parameter]
	public ShopPaymentMethodModel? PaymentMethod { get; set; }

	[Parameter]
	public bool IsNewModel { get; set; }

	[Parameter]
	public string? Caption { get; set; }

	Exception? loadException;
	bool didOkOrCancel;
	bool initialized;
	bool hasSavedChanges;
	bool isSaving;
	ShopPaymentMethodEditModel? editModel;
	ShopPaymentMethodEditModel? originalEditModel;
	record AmountModeOption(string Name, ShopAmountMode Value);
	record VatFactorOption(string Name, int Value);
	ShopContext shopContext => MainHost.Instance.ShopContext
		?? throw new InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");
	/// <summary>
	/// When no legal entity was passed, the default entity is assigned to the parameter, so later
	/// reads reuse the same instance.
	/// </summary>
	ShopLegalEntityModel legalEntity => LegalEntity ??= new ShopLegalEntityController(shopContext).GetDefaultEntity();
	/// <summary>
	/// Each access creates a new coordinator over the current shop context.
	/// </summary>
	ShopPaymentMethodsEditCoordinator coordinator => new(shopContext);
	string popupCaption => Caption ?? (IsNewModel ? "Zahlungsart anlegen" : paymentMethodTypeText);
	string paymentMethodTypeText => editModel == null
		? "Zahlungsart"
		: editModel.Type.GetEnumDescription(true);

	string detailsTabText
		=> editModel?.Type switch
		{
			ShopPaymentMethod.PayPal => "PayPal",
			ShopPaymentMethod.Stripe => "Stripe",
			ShopPaymentMethod.Invoice => "Bankdaten",
			ShopPaymentMethod.BankTransfer => "Bankdaten",
			ShopPaymentMethod.PaymentOnlineOrPickup => "Hinweise",
			_ => "Details"
		};

	bool hasDetailFields
		=> editModel?.Type is ShopPaymentMethod.PayPal or
			ShopPaymentMethod.Stripe or
			ShopPaymentMethod.Invoice or
			ShopPaymentMethod.BankTransfer or
			ShopPaymentMethod.PaymentOnlineOrPickup;

	/// <summary>
	/// Record equality compares member values, so an edit that is typed back to its old value
	/// counts as unchanged.
	/// </summary>
	bool hasUnsavedDraftChanges
		=> editModel != null && originalEditModel != null && editModel != originalEditModel;

	IReadOnlyList<AmountModeOption> amountModeOptions => new[]
	{
		new AmountModeOption(legalEntity.CurrencyCode ?? string.Empty, ShopAmountMode.Default),
		new AmountModeOption("%", ShopAmountMode.Factional)
	};
	/// <summary>
	/// Each option's Value is the factor's index in GetVatFactors, not the factor. Duplicates keep
	/// their first index: for factors 0.19, 0.07 and 0.19, the options are "19 %" at 0 and "7 %" at
	/// 1. If no factor is selectable, a single "0 %" option at index 0 is offered.
	/// </summary>
	IReadOnlyList<VatFactorOption> vatFactorOptions
		=> legalEntity.GetVatFactors()
			.Select((factor, index) => (Factor: factor, Index: index))
			.Where(item => item.Factor.IsSelectableVatFactor())
			.GroupBy(item => item.Factor)
			.Select(group => group.First())
			.Select(item => new VatFactorOption($"{RoundingHelper.Round(item.Factor * 100m)} %", item.Index))
			.ToArray() is { Length: > 0 } options
		? options
		: [new VatFactorOption("0 %", 0)];

	protected override void OnParametersSet()
	{
		base.OnParametersSet();
		// Blazor calls this again on each parent render, and rebuilding here would discard the
		// user's draft.
		if (initialized)
		{
			return;
		}

		initialized = true;
		try
		{
			if (PaymentMethod == null)
			{
				throw new InvalidOperationException("Es wurde keine Zahlungsart übergeben.");
			}

			editModel = coordinator.CreateEditModel(PaymentMethod);
			originalEditModel = editModel with { };
		}
		catch (Exception ex)
		{
			// The error is kept in loadException instead of escaping the lifecycle method.
			loadException = ex;
		}
	}

	async Task SaveAndCloseAsync()
	{
		if (PaymentMethod == null || editModel == null)
		{
			return;
		}

		// An existing, unchanged method is not stored and the dialog just closes.
		if (IsNewModel || hasUnsavedDraftChanges)
		{
			try
			{
				isSaving = true;
				coordinator.ApplyEditModel(PaymentMethod, editModel);
				coordinator.Store(PaymentMethod);
				addPaymentMethodToLegalEntityIfNeeded();
				IsNewModel = false;
				hasSavedChanges = true;
				// After the baseline is reset, saving again without further edits stores nothing.
				originalEditModel = editModel with { };
			}
			catch (Exception ex)
			{
				// The return skips CloseAsync, so the dialog stays open after a failed save.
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

	void addPaymentMethodToLegalEntityIfNeeded()
	{
		if (PaymentMethod == null)
		{
			return;
		}

		legalEntity.PaymentMethods ??= [];
		// Matching by reference or Id avoids adding the method twice.
		if (legalEntity.PaymentMethods.Any(model => ReferenceEquals(model, PaymentMethod) || model.Id == PaymentMethod.Id))
		{
			return;
		}

		legalEntity.PaymentMethods.Add(PaymentMethod);
	}

	async Task CloseAsync()
	{
		// This is set before awaiting, so OnPopupClosed and DisposeAsync do not close the modal a
		// second time.
		didOkOrCancel = true;
		if (hasSavedChanges)
		{
			await BlazoredModal.CloseAsync(ModalResult.Ok(new ShopPaymentMethodComponentResult
			{
				SavedChanges = true
			}));
			return;
		}

		await BlazoredModal.SafeCancelAsync();
	}

	async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await CloseAsync();
		}
	}

	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await CloseAsync();
		}
	}
}
