/*
 * One row of image usage results: the page, article and attribute where the image is found, with
 * display names and a flag that allows navigation.
 */
namespace NorvoFen.Main.Assets.UI.Images.Usage.ShowUsage.Content;

public sealed class ShowImageAssetUsageResultItemViewModel
{
    /// <summary>
    /// Joins the three ids, for example page 5, article 0 and attribute 7 give "5_0_7".
    /// </summary>
    public string ArtificialKey => $"{PageId}_{ArticleId}_{AttributeId}";

    public int ArticleId { get; set; }

    public int PageId { get; set; }

    public int AttributeId { get; set; }

    public string? AttributeName { get; set; }

    public bool CanGoto { get; set; }

    public string? UIName { get; set; }
}
