/*
 * Carries the wizard's outcome: whether the user asked to go to a usage, and which page, article
 * and attribute it is.
 */
#region

using NorvoFen.Main.Assets.UI.Usage;

#endregion

namespace NorvoFen.Main.Assets.UI.Files.Usage.ShowUsage;

public sealed class ShowFileAssetUsageWizardComponentResult
{
    public bool WantGoto { get; set; }
    public int PageID { get; set; }
    public int ArticleID { get; set; }
    public int AttributeID { get; set; }
    public string AttributeName { get; set; }
}
