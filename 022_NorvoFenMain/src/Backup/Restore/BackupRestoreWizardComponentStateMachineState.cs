/*
 * States of the backup restore wizard, including its destination step.
 */
namespace NorvoFen.Main.Backup.Restore;

public enum BackupRestoreWizardComponentStateMachineState
{
	WelcomePage,
	Destination,
	Processing,
	FinishedSuccess,
	FinishedError,
	UserCancelled
}
