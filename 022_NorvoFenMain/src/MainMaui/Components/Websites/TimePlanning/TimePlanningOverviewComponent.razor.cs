using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Blazored.Modal;
using Blazored.Modal.Services;

using CurrieTechnologies.Razor.SweetAlert2;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.Project.TimePlanning;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.General;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.Reminders;

namespace NorvoFen.Main.MainMaui.Components.Websites.TimePlanning
{
	/// <summary>
	/// Tabellarische Übersicht der Erinnerungen, wird als Popup mit dem View-Menüeintrag "Erinnerungen" aufgerufen.
	/// Auf eine Erinnerung kann direkt gesprungen werden ("Gehe zu").
	/// </summary>
	public sealed partial class TimePlanningOverviewComponent : RalvenorComponentBase, IAsyncDisposable
	{
        // Spezialvariable im Razor
        [CascadingParameter]
        private BlazoredModalInstance BlazoredModal { get; set; } = default!;

		[Inject]
		private MainFormContext Context { get; set; } = default!;

		private readonly TimePlanningOverviewComponentResult modalResult = new();

		private bool gotoItemsEnabled = false;
		private bool deleteItemsEnabled = false;

		// Wurde schon Cancel / OK gedrückt ?
		private bool didOkOrCancel = false;

		private List<TimePlanningGeneralItemViewModel> dataSource = default!;

		private DxGrid grid = default!;

		// Welche Erinnerung ist gerade fokussiert?
		private TimePlanningGeneralItemViewModel? focusedRowDataItem = default!;

		// updateUi : "Gehe zu" und "Löschen" setzen.
		private void updateUi()
		{
			gotoItemsEnabled = (focusedRowDataItem != null);
			deleteItemsEnabled = (focusedRowDataItem != null);
		}

		// Parameter ist da, gehts los.
		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			// Alle Erinnerungen laden.
			await fillList();

			updateUi();

			await InvokeAsync(StateHasChanged);
		}

		// fillList : Liste der Erinnerungen aufbauen.
		async Task fillList()
		{
			// ToList takes a copy, so Remove during delete can work on it and does not depend on
			// the type GetAll returns.
			dataSource = TimePlanningOverviewViewController.GetAll().ToList();
			await Task.CompletedTask;
		}

		// Grid_FocusedRowChanged : Fokus auf anderes Element gewechselt -> "Gehe zu"  und "Löschen" deaktivieren/aktivieren.
		private void Grid_FocusedRowChanged(GridFocusedRowChangedEventArgs e)
		{
			// DataItem is null when no row has focus, for example in an empty grid; the toolbar
			// buttons are then disabled.
			focusedRowDataItem = e.DataItem as TimePlanningGeneralItemViewModel;
			this.updateUi();
			
			InvokeAsync(StateHasChanged);
		}

		// GotoItem_Click : "Gehe zu" gedrückt. Am ausgewählten Element festhalten.
		private async Task GotoItem_Click(ToolbarItemClickEventArgs e)
		{
			// The buttons can still be clicked before the re-render that disables them, so the
			// null check stays.
			if (focusedRowDataItem == null)
				return;

			// The chosen reminder travels back inside the cancel result, so the caller has to look
			// at GoTo and not at whether the modal was confirmed.
			modalResult.GoTo = focusedRowDataItem;

			// Sowohl das BlazorPopup als auch das
			// dazugehörige Hüllenpopup RalvenorDxPopup schließen
			await HidePopupCancel();
		}

		// DeleteItem_Click : "Löschen" für Erinnerung gedrückt.
		private async Task DeleteItem_Click(ToolbarItemClickEventArgs e)
		{
			if (focusedRowDataItem == null)
				return;

			// The guard wraps the SweetAlert dialog the same way it wraps modal opening in the
			// helper below.
			var result = await ModalRefCountGuard.GuardCallAsync(async () =>
			{
				return await Swal.FireAsync(new SweetAlertOptions()
				{
					Title = "Möchten Sie die Erinnerung wirklich endgültig löschen?",
					Icon = SweetAlertIcon.Question,
					ConfirmButtonText = "Erinnerung löschen",
					CancelButtonText = "Abbrechen",
					ShowConfirmButton = true,
					ShowCancelButton = true,
					FocusCancel = true // Wichtig zur Sicherheit
				});
			});
			// Dismissing the dialog also counts as not confirmed, so nothing is deleted.
			if (!result.IsConfirmed)
				return;

			// The reminder is deleted in the project first; after that the cached dataSource entry
			// is removed by reference, so the grid updates without calling GetAll again.
			new TimePlanningReminderController(MainHost.Instance!.Project!).DeleteReminderByID(focusedRowDataItem.ID);

			// Direkt aus der Liste löschen und Grid füllen.
			dataSource?.Remove(focusedRowDataItem);

			// Grid nachladen.
			grid?.Reload();
			Toast.ShowSuccess("Erinnerung wurde erfolgreich gelöscht.");

			await InvokeAsync(StateHasChanged);
		}

		// HidePopupCancel : X-Button / Abbrechen.
		private async Task HidePopupCancel()
		{
			// Wir merken uns, dass cancel bzw. ok schon durchgelaufen ist.
			// Sonst kommt OnPopupClosed in eine Endlosschleife mit BlazorCancel()
			didOkOrCancel = true;

			await BlazoredModal.SafeCancelAsync(modalResult);
		}

		// OnPopupClosed : Popup wurde geschlossen, dazugehöriges Hüllenpopup schließen.
		private async Task OnPopupClosed()
		{
			if (!didOkOrCancel)
				await HidePopupCancel();
		}

		// Wenn man das Popup mit dem Schließbutton oben rechts
		// oder die Esc-Taste oder das Hüllenpopup schließt, dann hier abfangen.
		public async ValueTask DisposeAsync()
		{
			// Covers closing with Esc, the corner X or the outer popup, where no button handler
			// ran.
			if (!didOkOrCancel)
				await HidePopupCancel();
		}
	}

	// Erweiterung : Erinnerungen anzeigen
	public static class TimePlanningOverviewComponentHelper
	{
		public static async Task<ModalResult> ShowTimePlanningOverviewComponent(this IModalService modal)
		{
			var result = await ModalRefCountGuard.GuardCallAsync(async () =>
			{
				var options = new ModalOptions()
				{
					UseCustomLayout = true
				};
				var parameters = new ModalParameters();
				// No title is passed because the popup supplies its own header with
				// UseCustomLayout.
				var modalExpensesRef = modal.Show<TimePlanningOverviewComponent>(string.Empty, parameters, options);
				var result = await modalExpensesRef.Result;
				return result;
			});
			return result;
		}
	}
}
