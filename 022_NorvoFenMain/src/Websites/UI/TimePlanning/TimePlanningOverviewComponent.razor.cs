/*
 * Shows time-planning reminders in a grid inside a Blazored modal. The focused row enables the
 * go-to and delete toolbar actions. Go-to stores the row in the modal result and closes the modal.
 * Delete asks for confirmation, removes the reminder through the controller, then drops it from
 * the local list and reloads the grid. The toolbar's go-to action, the popup closing and disposal
 * all close through HidePopupCancel, and didOkOrCancel ensures the modal is cancelled only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Project.TimePlanning;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.Reminders;

#pragma warning disable CS4014

namespace NorvoFen.Main.Websites.UI.TimePlanning;

public sealed partial class TimePlanningOverviewComponent : RalvenorComponentBase, IAsyncDisposable
{
	[Inject] private MainFormContext Context { get; set; }

	[CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; }

	/// <summary>
	/// This one instance is handed back as the cancel data, and GoTo stays null unless a row was
	/// chosen.
	/// </summary>
	private readonly TimePlanningOverviewComponentResult modalResult = new();

	private bool gotoItemsEnabled;
	private bool deleteItemsEnabled;
	/// <summary>
	/// Set before cancelling so that OnPopupClosed and DisposeAsync do not cancel the modal a
	/// second time.
	/// </summary>
	private bool didOkOrCancel;
	private List<TimePlanningGeneralItemViewModel> dataSource;
	private DxGrid grid;
	private TimePlanningGeneralItemViewModel focusedRowDataItem;

	private void updateUi()
	{
		this.gotoItemsEnabled = this.focusedRowDataItem != null;
		this.deleteItemsEnabled = this.focusedRowDataItem != null;
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();
		await this.fillList();
		updateUi();
		await this.InvokeAsync(this.StateHasChanged);
	}

	private async Task fillList()
	{
		// Replaces the whole list each time parameters are set, but focusedRowDataItem is kept.
		this.dataSource = TimePlanningOverviewViewController.GetAll().ToList();

		await Task.CompletedTask;
	}

	private void Grid_FocusedRowChanged(GridFocusedRowChangedEventArgs e)
	{
		// If there is no row, or the row is some other type, this is null, which disables both
		// actions.
		this.focusedRowDataItem = e.DataItem as TimePlanningGeneralItemViewModel;
		updateUi();
		InvokeAsync(this.StateHasChanged);
	}

	private async Task GotoItem_Click(ToolbarItemClickEventArgs e)
	{
		if (this.focusedRowDataItem == null)
		{
			return;
		}

		this.modalResult.GoTo = this.focusedRowDataItem;

		// Go-to closes through cancel rather than OK, so callers recognise a choice by a non-null
		// GoTo.
		await this.HidePopupCancel();
	}

	private async Task DeleteItem_Click(ToolbarItemClickEventArgs e)
	{
		if (this.focusedRowDataItem == null)
		{
			return;
		}

		var result = await MessageBoxComponentHelper.ShowMessageBox(
			this.Modal,
			this.Swal,
			new MessageBoxComponentInformation
				{
					Text =
						"Möchten Sie die Erinnerung wirklich endgültig löschen?",
					Buttons = MessageBoxButtons.OKCancel,
					Icon = MessageBoxIcon.Question,
					DefaultButton = MessageBoxDefaultButton.Button2,
					Presentation = MessageBoxPresentation.SweetAlert,
					SweetAlertTarget = "#TimePlanningOverviewComponent"
				}
			.SetButtonText(DialogResult.OK, "Erinnerung löschen")
			.SetButtonText(DialogResult.Cancel, "Abbrechen"));
		// Any answer other than OK, including closing the dialog, leaves the reminder in place.
		if (result.Result != DialogResult.OK)
		{
			return;
		}

		var controller = new TimePlanningReminderController(MainHost.Instance.Project);
		controller.DeleteReminderByID(this.focusedRowDataItem.ID);

		// The local copy is removed and the grid reloaded, rather than refilling the list through
		// GetAll.
		this.dataSource?.Remove(this.focusedRowDataItem);
		this.grid?.Reload();

		Toast.ShowSuccess("Erinnerung wurde erfolgreich gelöscht.");

		await this.InvokeAsync(this.StateHasChanged);
	}

	private async Task HidePopupCancel()
	{
		this.didOkOrCancel = true;
		await this.BlazoredModal.SafeCancelAsync(this.modalResult);
	}

	private async Task OnPopupClosed()
	{
		if (this.didOkOrCancel)
		{
			return;
		}

		await this.HidePopupCancel();
	}

	/// <summary>
	/// If the component is torn down while the modal is still open, it closes the modal with the
	/// current result.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (this.didOkOrCancel)
		{
			return;
		}

		await this.HidePopupCancel();
	}
}
