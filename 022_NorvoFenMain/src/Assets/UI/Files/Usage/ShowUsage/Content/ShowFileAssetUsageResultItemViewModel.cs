/*
 * One usage row: page, article and attribute ids, names, and whether navigation is possible; the
 * three ids combine into the grid's row key.
 */
namespace NorvoFen.Main.Assets.UI.Files.Usage.ShowUsage.Content;

public sealed class ShowFileAssetUsageResultItemViewModel
{
    public string ArtificialKey => $"{PageId}_{ArticleId}_{AttributeId}";

    public int ArticleId { get; set; }
    public int PageId { get; set; }
    public int AttributeId { get; set; }
    public string AttributeName { get; set; }

    public bool CanGoto { get; set; }

    public string UIName { get; set; }
}
