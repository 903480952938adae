namespace NorvoFen.Main.ProjectUpgrading.UI;

/// <summary>
/// The pages of the project upgrade wizard, in their order.
/// </summary>
public enum ProjectUpgradeWizardComponentState
{
	Confirmation,
	Processing,
	FinishedResult,
	UserCancelled
}
