/*
 * Carries the popup's outcome: whether to navigate, and the page, article, node type and attribute
 * to navigate to.
 */
using NorvoFen.Main.PageContent.UI.ColumnView;

namespace NorvoFen.Main.Assets.UI.Files.Main;

public sealed class AssetManagementFilesComponentResult
{
    public bool WantGoto { get; set; }

    public int PageID { get; set; }

    public int ArticleID { get; set; }

    public AreaNodeType GotoType { get; set; }

    public int AttributeID { get; set; }

    public string? AttributeName { get; set; }
}
