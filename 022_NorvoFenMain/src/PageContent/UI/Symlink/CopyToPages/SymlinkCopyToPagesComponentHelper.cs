/*
 * Opens SymlinkCopyToPagesComponent as a custom-layout modal with the given symlink information,
 * awaiting the result inside ModalRefCountGuard.GuardCallAsync.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.ContentOperations.Symlink.Show;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.PageContent.UI.Symlink.CopyToPages;

internal static class SymlinkCopyToPagesComponentHelper
{
	public static async Task<SymlinkCopyToPagesComponentResult?> ShowSymlinkCopyToPagesComponent(
		this IModalService modal,
		SymlinkShowInformation information
	)
	{
		ModalResult result = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			ModalOptions modalOptions = new ModalOptions
			{
				UseCustomLayout = true
			};

			ModalParameters parameters = new ModalParameters();
			parameters.Add(nameof(SymlinkCopyToPagesComponent.Information), information);

			IModalReference symlinkCopyToPagesComponentReference = modal.Show<SymlinkCopyToPagesComponent>(
				string.Empty,
				parameters,
				modalOptions
			);
			ModalResult symlinkCopyToPagesComponentResult = await symlinkCopyToPagesComponentReference.Result;
			return symlinkCopyToPagesComponentResult;
		});

		// Returns null when the modal was not confirmed, so callers get data only after
		// confirmation. Otherwise it returns the component's result object.
		return result.Confirmed ? result.GetData<SymlinkCopyToPagesComponentResult>() : null;
	}
}
