/*
 * Extension on `IModalService` that opens the shortcut list with a custom layout and returns the
 * modal's result once the popup cancels itself, all inside `ModalRefCountGuard.GuardCallAsync`.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.MainMaui.Components.Modals;

namespace NorvoFen.Main.MainMaui.Components.Program.ShortcutsList;


public static class ShortcutsListComponentHelper
{
	public static async Task<ModalResult> ShowShortcutsListComponent(this IModalService modal)
	{
		return await ModalRefCountGuard.GuardCallAsync<ModalResult>(async () =>
		{
			var options = new ModalOptions
			{
				UseCustomLayout = true,
			};
			var parameters = new ModalParameters();
			var modalReference = modal.Show<ShortcutsListComponent>(string.Empty, parameters, options);

			var modalResult = await modalReference.Result;
			return modalResult;

		});
	}
}
