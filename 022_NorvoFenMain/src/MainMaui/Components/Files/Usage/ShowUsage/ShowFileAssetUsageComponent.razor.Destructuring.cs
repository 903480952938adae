/*
 * Opens the file-asset usage dialog as a Blazored modal inside ModalRefCountGuard.GuardCallAsync
 * and returns its ModalResult once it ends. The id is passed to the component's FileAssetId
 * parameter, and an OK result carries the result type with its page and article ids.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.MainMaui.Components.Modals;

namespace NorvoFen.Main.MainMaui.Components.Files.Usage.ShowUsage;

public static class ShowFileAssetUsageComponentHelper {
	public static async Task<ModalResult> ShowShowFileAssetUsageComponent(this IModalService modal, int fileAssetId) {
		return await ModalRefCountGuard.GuardCallAsync(async () => {
			// UseCustomLayout lets the component draw its own RalvenorDxPopup in place of the Blazored
			// default frame.
			ModalOptions options = new() {
				UseCustomLayout = true,
			};

			// Keying by nameof keeps the entry tied to the FileAssetId property, so renaming the
			// property also renames the key.
			var parameters = new ModalParameters {
				{ nameof(ShowFileAssetUsageComponent.FileAssetId), fileAssetId },
			};

			IModalReference popupReference = modal.Show<ShowFileAssetUsageComponent>(string.Empty, parameters, options);


			ModalResult popupResult = await popupReference.Result;
			return popupResult;
		});
	}
}

public sealed class ShowFileAssetUsageComponentModel {
}

public sealed class ShowFileAssetUsageComponentResult {
	public int GotoPageId { get; set; }
	public int GotoArticleId { get; set; }
}
