/*
 * Shows MessageBoxComponent through a Blazored modal service and turns the modal's outcome into a
 * MessageBoxComponentResult. The display runs inside ModalRefCountGuard, so the open-dialog count
 * stays raised while the modal is awaited.
 */
using System.Windows.Forms;

using Blazored.Modal;
using Blazored.Modal.Services;

using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Modals;

namespace NorvoFen.Main.MainMaui.Components.MessageBoxes;

public static class MessageBoxComponentHelper
{
	public static async Task<MessageBoxComponentResult> ShowMessageBox(this IModalService modal, MessageBoxComponentInformation information) {
		var modalResult = await modal.doShowMessageBox(information);
		// A cancelled modal, or an Ok result carrying no data, both yield Cancel, because a new
		// result defaults to Cancel.
		if (modalResult.Cancelled) return new MessageBoxComponentResult { Result = DialogResult.Cancel };

		var result = modalResult.GetData<MessageBoxComponentResult>();
		return result ?? new MessageBoxComponentResult();
	}

	private static async Task<ModalResult> doShowMessageBox(this IModalService modal, MessageBoxComponentInformation information) {
		var result = await ModalRefCountGuard.GuardCallAsync(async () => {
			var options = new ModalOptions {
				UseCustomLayout = true
			};

			var modalParameters = new ModalParameters();
			// The key must match the component's Information parameter name.
			modalParameters.Add("Information", information);

			// The title is empty and the custom layout is on because the component draws its own
			// popup with a header.
			var dialog = modal.Show<MessageBoxComponent>(string.Empty, modalParameters, options);
			var dialogResult = await dialog.Result;
			return dialogResult;
		});

		return result;
	}
}
