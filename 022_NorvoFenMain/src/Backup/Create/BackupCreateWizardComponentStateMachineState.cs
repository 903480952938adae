/*
 * States of the backup creation wizard, including its location step.
 */
namespace NorvoFen.Main.Backup.Create;

public enum BackupCreateWizardComponentStateMachineState
{
	WelcomePage,
	Location,
	Processing,
	FinishedSuccess,
	FinishedError,
	UserCancelled
}
