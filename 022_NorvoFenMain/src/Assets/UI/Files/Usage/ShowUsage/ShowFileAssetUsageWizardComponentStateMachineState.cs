/*
 * States of the wizard that shows where a file asset is used.
 */
namespace NorvoFen.Main.Assets.UI.Files.Usage.ShowUsage;

public enum ShowFileAssetUsageWizardComponentStateMachineState
{
	WelcomePage,
	Processing,
	FinishedResults,
	FinishedSuccess,
	FinishedError,
	UserCancelled
}
