/*
 * Opens the program options dialog inside ModalRefCountGuard, using a custom layout and no title
 * or parameters, then awaits and returns the modal's result.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Program.ProgramOptions;

public static class ProgramOptionsComponentHelper
{
	public static async Task<ModalResult> ShowProgrammOptionsComponent(this IModalService modal)
	{
		var result = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var options = new ModalOptions { UseCustomLayout = true };
			var parms = new ModalParameters();

			var myFormReference = modal.Show<ProgramOptionsComponent>(string.Empty, parms, options);

			// Completes only when the dialog closes.
			var newResult = await myFormReference.Result;

			return newResult;
		});

		return result;
	}
}
