/*
 * Extension that opens ProgramOptionsComponent as a modal with a custom layout, so the popup draws
 * its own frame, and returns the modal's result once it closes. No parameters are passed, so
 * Extended stays false.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.MainMaui.Components.Modals;

namespace NorvoFen.Main.MainMaui.Components.Program.ProgramOptions;

public static class ProgramOptionsComponentHelper
{
	public static async Task<ModalResult> ShowProgrammOptionsComponent(this IModalService modal)
	{
		var result = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var options = new ModalOptions
			{
				UseCustomLayout = true
			};

			var parameters = new ModalParameters();
			var modalRef = modal.Show<ProgramOptionsComponent>(string.Empty, parameters, options);

			var returnValue = await modalRef.Result;
			return returnValue;
		});

		return result;
	}
}
