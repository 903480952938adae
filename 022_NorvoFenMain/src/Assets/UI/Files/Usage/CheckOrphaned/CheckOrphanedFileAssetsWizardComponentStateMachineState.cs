/*
 * States of the wizard that checks file assets for orphaned usage.
 */
namespace NorvoFen.Main.Assets.UI.Files.Usage.CheckOrphaned;

public enum CheckOrphanedFileAssetsWizardComponentStateMachineState
{
	WelcomePage,
	Processing,
	FinishedResults,
	FinishedSuccess,
	FinishedError,
	UserCancelled
}
