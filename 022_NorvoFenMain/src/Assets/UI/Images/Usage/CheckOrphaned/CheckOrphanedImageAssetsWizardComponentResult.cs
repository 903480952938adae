namespace NorvoFen.Main.Assets.UI.Images.Usage.CheckOrphaned;

/// <summary>
/// Represents the result of the CheckOrphanedImageAssetsWizardComponent modal dialog.
/// </summary>
public sealed class CheckOrphanedImageAssetsWizardComponentResult
{
}
