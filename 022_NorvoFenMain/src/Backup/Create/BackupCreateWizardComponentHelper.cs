/*
 * Opens the backup creation wizard as a Blazored modal with a custom layout, an empty title and no
 * parameters, all inside ModalRefCountGuard, and returns the result the modal closes with.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Backup.Create;


public static class BackupCreateWizardComponentHelper
{

	public static async Task<ModalResult> ShowBackupCreateWizardComponent(
		this IModalService modal)
	{
		return await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var options = new ModalOptions
			{
				UseCustomLayout = true,
			};

			var parameters = new ModalParameters();

			var modalInstanceRef = modal.Show<BackupCreateWizardComponent>(
				string.Empty, parameters, options);

			var modalResult = await modalInstanceRef.Result;
			return modalResult;
		});
	}
}
