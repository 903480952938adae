/*
 * Adds an IModalService extension that opens the restore wizard with UseCustomLayout, since the
 * component draws its own popup, and returns the ModalResult the wizard closes with, the whole
 * call wrapped in ModalRefCountGuard.GuardCallAsync.
 */
namespace NorvoFen.Main.MainMaui.Components.Backup.Restore;

using Blazored.Modal;
using Blazored.Modal.Services;
using Modals;
using CommonInterfaces;

public static class BackupRestoreWizardComponentHelper
{
	public static async Task<ModalResult> ShowBackupRestoreWizardComponent(this IModalService modal)
	{
		const string title = "";
		var opts = new ModalOptions
		{
			UseCustomLayout = true
		};

		var res = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var prms = new ModalParameters();
			var mod = modal.Show<BackupRestoreWizardComponent>(title, prms, opts);
			// Completes when the wizard calls CloseAsync: Ok carries the restore result, and
			// Cancel is returned otherwise.
			var resModal = await mod.Result;
			return resModal;
		});

		return res;
	}
}
