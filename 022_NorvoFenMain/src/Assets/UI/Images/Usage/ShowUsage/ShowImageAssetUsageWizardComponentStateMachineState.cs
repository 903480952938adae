/*
 * States of the wizard that shows where an image asset is used.
 */
namespace NorvoFen.Main.Assets.UI.Images.Usage.ShowUsage;

public enum ShowImageAssetUsageWizardComponentStateMachineState
{
	WelcomePage,
	Processing,
	FinishedResults,
	FinishedSuccess,
	FinishedError,
	UserCancelled
}
