/*
 * Picks the page of a resolved link target, based on the node type the link was resolved at.
 */
using NorvoFen.Main.PageContent.ColumnView.Implementation;

namespace NorvoFen.Main.MainMaui.ContentOperations.Symlink.Goto;

static class SymlinkGotoInformationExtensions
{
  /// <summary>
  /// Reads only the target that matches SymlinkContext. A Column context reads TargetColumn.PageID
  /// and ignores TargetContainer. A null target, or an unknown node type, gives 0.
  /// </summary>
  public static int GetPageID(
    this SymlinkGotoInformation information)
  {
    int result;
    switch (information.SymlinkContext)
    {
      case AreaNodeType.Container:
        result = information.TargetContainer?.PageID ?? 0;
        break;
      case AreaNodeType.Paragraph:
        result = information.TargetParagraph?.PageID ?? 0;
        break;
      case AreaNodeType.Column:
        result = information.TargetColumn?.PageID ?? 0;
        break;
      case AreaNodeType.Article:
        result = information.TargetArticle?.PageID ?? 0;
        break;
      default:
        result = 0;
        break;
    }
    return result;
  }
}
