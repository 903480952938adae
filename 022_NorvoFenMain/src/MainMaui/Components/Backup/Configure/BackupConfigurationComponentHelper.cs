/*
 * Extension method that opens the backup configuration dialog as a modal, wrapped in
 * ModalRefCountGuard.GuardCallAsync, and returns its result once the dialog closes. The dialog
 * gets no title and no parameters, and uses a custom layout so that it draws its own popup.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.MainMaui.Components.Modals;

namespace NorvoFen.Main.MainMaui.Components.Backup.Configure;

public static class BackupConfigurationComponentHelper
{
	/// <summary>
	/// Zeigt die Component an.
	/// </summary>
	/// <param name="modal"></param>
	public static Task<ModalResult> ShowWBackupConfigurationComponent(
		this IModalService modal)
	{
		#region Implementation

		return ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var options = new ModalOptions()
			{
				UseCustomLayout = true,
			};

			var parameters = new ModalParameters();

			var modalRef = modal.Show<BackupConfigurationComponent>(
				string.Empty, parameters, options);

			var result = await modalRef.Result;
			return result;
		});

		#endregion
	}
}
