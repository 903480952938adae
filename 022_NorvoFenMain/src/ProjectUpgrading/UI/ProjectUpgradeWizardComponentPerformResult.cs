/*
 * Holds the upgrade result, a fresh WebProjectUpgradePerformResult unless set at initialization.
 */
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;

namespace NorvoFen.Main.ProjectUpgrading.UI;

public sealed class ProjectUpgradeWizardComponentPerformResult
{
	public WebProjectUpgradePerformResult UpgradePerformResult { get; init; } = new ();
}
