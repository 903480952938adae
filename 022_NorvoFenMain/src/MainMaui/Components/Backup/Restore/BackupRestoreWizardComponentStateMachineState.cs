/*
 * Steps of the backup restore wizard, ending in success, error or user cancellation.
 */
namespace NorvoFen.Main.MainMaui.Components.Backup.Restore {

	public enum BackupRestoreWizardComponentStateMachineState {
		WelcomePage,
		Destination,
		Processing,
		FinishedSuccess,
		FinishedError,
		UserCancelled
	}

}
