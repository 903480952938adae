/// <summary>
/// States of the wizard that checks image assets for orphaned usage.
/// </summary>
public enum CheckOrphanedImageAssetsWizardComponentStateMachineState
{
	WelcomePage,
	Processing,
	FinishedResults,
	FinishedSuccess,
	FinishedError,
	UserCancelled
}
