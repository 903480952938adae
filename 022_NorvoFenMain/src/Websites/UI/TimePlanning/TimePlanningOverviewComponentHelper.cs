/*
 * Opens the overview component as a modal with a custom layout and no title, inside
 * ModalRefCountGuard.GuardCallAsync. It returns the ModalResult once the modal closes.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Websites.UI.TimePlanning;

public static class TimePlanningOverviewComponentHelper
{
	public static async Task<ModalResult> ShowTimePlanningOverviewComponent(this IModalService modal)
	{
		return await ModalRefCountGuard.GuardCallAsync(async () =>
			{
				var options = new ModalOptions { UseCustomLayout = true };
				var parameters = new ModalParameters();
				var dlg = modal.Show<TimePlanningOverviewComponent>(string.Empty, parameters, options);
				// Waits for the component's SafeCancelAsync call, which carries a
				// TimePlanningOverviewComponentResult.
				var result = await dlg.Result;
				return result;
			}
		);
	}
}
