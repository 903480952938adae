/*
 * Describes one reorder: the start and destination area, paragraph and column, the moved article,
 * and the destination article IDs in their wanted order.
 */
namespace NorvoFen.Main.MainMaui.ContentOperations.Article.MoveUpDown;

internal sealed class ArticlesReorderInformation
{
    public string StartAreaName { get; set; } = null!;
    public int StartParagraphID { get; set; }
    public int StartParagraphColumnID { get; set; }
    public int[] StartArticleIDs { get; set; } = null!;

    public string DestinationAreaName { get; set; } = null!;
    public int DestinationParagraphID { get; set; }
    public int DestinationParagraphColumnID { get; set; }
    /// <summary>
    /// The order of these IDs becomes the new order positions.
    /// </summary>
    public int[] DestinationArticleIDs { get; set; } = null!;
    public int MovedArticleID { get; set; }
}
