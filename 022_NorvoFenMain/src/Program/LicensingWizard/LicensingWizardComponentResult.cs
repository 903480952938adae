/*
 * Holds no members. The wizard model exposes one instance through Result.
 */
namespace NorvoFen.Main.Program.LicensingWizard
{
	public sealed class LicensingWizardComponentResult
	{

	}
}
