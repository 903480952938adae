/*
 * Extension method that shows the backup wizard as a Blazored modal with its custom layout and
 * returns the ModalResult once the wizard closes.
 */
#region

using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.CommonInterfaces;

#endregion

namespace NorvoFen.Main.MainMaui.Components.Backup.Create;

public static class BackupCreateWizardComponentHelper
{
	public static async Task<ModalResult> ShowBackupCreateWizardComponent(this IModalService modal)
	{
		return await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var options = new ModalOptions
			{
				UseCustomLayout = true
			};
			var parameters = new ModalParameters();
			// The title is left empty because the wizard's popup draws its own header.
			var modalRef = modal.Show<BackupCreateWizardComponent>(string.Empty, parameters, options);

			var result = await modalRef.Result;
			return result;
		});
	}
}
