/*
 * Shows the shop's discounts in a grid inside a modal and lets the user create, edit, delete and
 * toggle the active state of them. Each action goes through a coordinator built from the current
 * shop context. After each successful change the list is reloaded by fillDiscounts, which restores
 * a selection and sets a flag so that the next render focuses that row in the grid.
 * hasSavedChanges decides whether closing returns an Ok result or a cancel. didOkOrCancel makes
 * popup closing and disposal close the modal only if CloseAsync has not already run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.Main.Shop.UI.Discounts;

public sealed partial class ShopDiscountsComponent : RalvenorComponentBase, IAsyncDisposable
{
	private DxGrid grid;
	private Exception loadException;
	private bool didOkOrCancel;
	private bool initialized;
	private bool hasSavedChanges;
	private bool isSaving;
	private bool focusSelectedAfterRender;
	private IReadOnlyList<object> selectedDiscountItems;
	private List<ShopDiscountsComponentRow> discounts = new();
	private ShopDiscountsComponentRow selectedDiscount;

	[CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; }
	[Inject] private IModalService Modal { get; set; }
	[Parameter] public string Caption { get; set; }
	[Parameter] public ShopDiscountModel InitialDiscount { get; set; }

	private ShopContext shopContext =>
		MainHost.Instance.ShopContext
		?? throw new InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");

	/// <summary>
	/// A new coordinator is built on every access, and reading shopContext throws when the host has
	/// no shop context.
	/// </summary>
	private ShopDiscountsEditCoordinator coordinator => new(shopContext);
	private string popupCaption => Caption ?? "Gutscheine";
	/// <summary>
	/// Editing needs exactly one selected row, while delete and toggle accept several. All three
	/// are disabled while isSaving is set.
	/// </summary>
	private bool canEdit => selectedRows.Count == 1 && !isSaving;
	private bool canDelete => selectedRows.Count > 0 && !isSaving;
	private bool canToggleActive => selectedRows.Count > 0 && !isSaving;

	private IReadOnlyList<ShopDiscountsComponentRow> selectedRows
	{
		get
		{
			// A non-null item list wins even when it is empty, and items that are not rows are
			// dropped. Only a null list falls back to the single focused discount.
			return selectedDiscountItems?
				.OfType<ShopDiscountsComponentRow>()
				.ToList()
				?? (selectedDiscount == null ? [] : [selectedDiscount]);
		}
	}

	protected override void OnParametersSet()
	{
		base.OnParametersSet();
		// Loading runs only on the first parameter set, so later parameter updates do not reload
		// the list or reset the selection. A load failure is stored in loadException instead of
		// being thrown.
		if (initialized)
			return;

		initialized = true;
		try
		{
			fillDiscounts(InitialDiscount);
		}
		catch (Exception ex)
		{
			loadException = ex;
		}
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);
		// The grid reference exists only after rendering, so focusing waits until then. The flag
		// is cleared first, so focusing happens once per reload.
		if (!focusSelectedAfterRender)
			return;

		focusSelectedAfterRender = false;
		focusSelectedRow();
	}

	private void fillDiscounts(ShopDiscountModel preferredModel = null)
	{
		discounts = coordinator.Load()
			.Select(viewModel => new ShopDiscountsComponentRow(viewModel))
			.ToList();

		// A preferred model is matched by reference or by Id. Without one, the previously selected
		// key is kept, otherwise the first row is used. For example, after the selected row is
		// deleted, no key matches and the first row is selected.
		selectedDiscount =
			preferredModel == null
				? discounts.FirstOrDefault(row => row.Key == selectedDiscount?.Key) ?? discounts.FirstOrDefault()
				: discounts.FirstOrDefault(row => ReferenceEquals(row.ViewModel.Model, preferredModel) ||
				                                 row.ViewModel.Model.Id == preferredModel.Id);
		// Covers a preferred model that is not in the reloaded list.
		if (selectedDiscount == null)
			selectedDiscount = discounts.FirstOrDefault();

		selectedDiscountItems = selectedDiscount != null ? [selectedDiscount] : Array.Empty<object>();
		focusSelectedAfterRender = selectedDiscount != null;
	}

	private async Task OnFocusedRowChanged(GridFocusedRowChangedEventArgs args)
	{
		// Focusing a different row replaces any multi-selection with that single row. Refocusing
		// the same key leaves the selection list untouched.
		if (args.DataItem is not ShopDiscountsComponentRow row || row.Key == selectedDiscount?.Key)
			return;

		selectedDiscount = row;
		selectedDiscountItems = [row];
		await InvokeAsync(StateHasChanged);
	}

	private async Task OnDiscountRowDoubleClick(GridRowClickEventArgs args)
	{
		if (args.Grid.GetDataItem(args.VisibleIndex) is not ShopDiscountsComponentRow row)
			return;

		selectedDiscount = row;
		selectedDiscountItems = [row];
		await EditSelectedDiscountAsync();
	}

	private async Task NewDiscountAsync()
	{
		var model = coordinator.Create();
		// The true flag and caption open the dialog in create mode. On save, fillDiscounts(model)
		// selects the new entry by reference or Id.
		ShopDiscountComponentResult result =
			await ShopDiscountComponentHelper.ShowShopDiscountComponent(Modal, model, true, "Gutschein anlegen");
		if (result?.SavedChanges == true)
		{
			hasSavedChanges = true;
			fillDiscounts(model);
		}

		await InvokeAsync(StateHasChanged);
	}

	private async Task EditSelectedDiscountAsync()
	{
		// Only the first selected row is edited.
		var row = selectedRows.FirstOrDefault();
		if (row == null)
			return;

		ShopDiscountComponentResult result = await ShopDiscountComponentHelper.ShowShopDiscountComponent(
			Modal,
			row.ViewModel.Model,
			false,
			"Gutschein bearbeiten");
		if (result?.SavedChanges == true)
		{
			hasSavedChanges = true;
			fillDiscounts(row.ViewModel.Model);
		}

		await InvokeAsync(StateHasChanged);
	}

	private async Task DeleteSelectedAsync()
	{
		var rows = selectedRows;
		if (rows.Count == 0)
			return;

		MessageBoxComponentResult result = await MessageBoxComponentHelper.ShowMessageBox(
			Modal,
			Swal,
			new MessageBoxComponentInformation
			{
				Text = rows.Count == 1
					? "Möchten Sie den Gutschein wirklich endgültig löschen?"
					: "Möchten Sie die Gutscheine wirklich endgültig löschen?",
				Caption = RuntimeBaseConfiguration.ApplicationTitle,
				Buttons = System.Windows.Forms.MessageBoxButtons.YesNo,
				Icon = System.Windows.Forms.MessageBoxIcon.Question,
				DefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button2
			}.SetButtonText(System.Windows.Forms.DialogResult.Yes, rows.Count == 1 ? "Gutschein löschen" : "Gutscheine löschen")
			.SetButtonText(System.Windows.Forms.DialogResult.No, NorvoFen.Main.Properties.Resources.CancelButton));
		// Any answer other than Yes leaves the discounts unchanged.
		if (result.Result != System.Windows.Forms.DialogResult.Yes)
			return;

		try
		{
			// isSaving disables the buttons during the change. The finally block re-enables them
			// even when the error is only reported.
			isSaving = true;
			coordinator.Delete(rows.Select(row => row.ViewModel));
			hasSavedChanges = true;
			fillDiscounts();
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

	private async Task ToggleActiveSelectedAsync()
	{
		var rows = selectedRows;
		if (rows.Count == 0)
			return;

		try
		{
			isSaving = true;
			coordinator.ToggleActive(rows.Select(row => row.ViewModel));
			hasSavedChanges = true;
			// Keeps the first toggled discount selected after the reload.
			fillDiscounts(rows.First().ViewModel.Model);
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

	private void focusSelectedRow()
	{
		if (grid == null || selectedDiscount == null)
			return;

		// -1 is the default because 0 is a valid index. Only visible rows are searched, so a row
		// that is not visible is not focused.
		int index = Enumerable.Range(0, grid.GetVisibleRowCount())
			.FirstOrDefault(i => grid.GetDataItem(i) is ShopDiscountsComponentRow row && row.Key == selectedDiscount.Key, -1);
		if (index >= 0)
			grid.SetFocusedRowIndex(index);
	}

	private async Task CloseAsync()
	{
		didOkOrCancel = true;
		// SavedChanges tells the caller that data changed. Without changes the modal is cancelled.
		if (hasSavedChanges)
			await BlazoredModal.CloseAsync(ModalResult.Ok(new ShopDiscountsComponentResult { SavedChanges = true }));
		else
			await BlazoredModal.SafeCancelAsync();
	}

	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
			await CloseAsync();
	}

	public async ValueTask DisposeAsync()
	{
		// Disposal without an explicit close still closes the modal and still reports saved
		// changes.
		if (!didOkOrCancel)
			await CloseAsync();
	}
}
