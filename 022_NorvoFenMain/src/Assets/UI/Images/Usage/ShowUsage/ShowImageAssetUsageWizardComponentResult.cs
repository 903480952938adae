/*
 * The outcome the wizard returns: whether the user chose to go to a usage, and the page, article
 * and attribute that identify it.
 */
#nullable enable
namespace NorvoFen.Main.Assets.UI.Images.Usage.ShowUsage;

public sealed class ShowImageAssetUsageWizardComponentResult
{
    public bool WantGoto { get; set; }
    public int PageID { get; set; }
    public int ArticleID { get; set; }
    public int AttributeID { get; set; }
    public string? AttributeName { get; set; }
}
