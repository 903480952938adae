/*
 * Opens the orphaned-file-asset check as a Blazored modal with no parameters, running the
 * show-and-wait inside ModalRefCountGuard.GuardCallAsync. It returns the ModalResult once the
 * dialog ends, and the two empty classes serve as the component's form model and OK result.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.MainMaui.Components.Modals;

namespace NorvoFen.Main.MainMaui.Components.Files.Usage.CheckOrphaned;

public static class CheckOrphanedFileAssetsComponentHelper {
	public static async Task<ModalResult> ShowCheckOrphanedFileAssetsComponent(this IModalService modal) {
		return await ModalRefCountGuard.GuardCallAsync(async () => {
			// A custom layout, because the component draws its own RalvenorDxPopup.
			ModalOptions options = new() {
				UseCustomLayout = true,
			};

			var parameters = new ModalParameters {
			};

			IModalReference popupReference = modal.Show<CheckOrphanedFileAssetsComponent>(string.Empty, parameters, options);


			// The awaited Result completes only when the component closes or cancels its modal
			// instance, so the guarded callback stays pending for the whole life of the dialog.
			ModalResult popupResult = await popupReference.Result;
			return popupResult;
		});
	}
}

public sealed class CheckOrphanedFileAssetsComponentModel {
}

public sealed class CheckOrphanedFileAssetsComponentResult {
}
