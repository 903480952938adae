/*
 * Steps of the backup creation wizard, ending in success, error or user cancellation.
 */
namespace NorvoFen.Main.MainMaui.Components.Backup.Create {

	public enum BackupCreateWizardComponentStateMachineState {
		WelcomePage,
		Location,
		Processing,
		FinishedSuccess,
		FinishedError,
		UserCancelled
	}

}
