namespace NorvoFen.Main.Assets.UI.Files.Usage.CheckOrphaned
{
	/// <summary>
	/// Represents the result container for the check orphaned file assets wizard.
	/// </summary>
	public sealed class CheckOrphanedFileAssetsWizardComponentResult
	{
	}
}
