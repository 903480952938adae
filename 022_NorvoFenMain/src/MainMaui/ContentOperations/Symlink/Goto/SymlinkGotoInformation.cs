/*
 * Data carrier that GotoContextInfoHelper fills when it follows a link to its target. Only the
 * target levels at or above the link's own level are set. Unset levels stay null.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.MainMaui.ContentOperations.Symlink.Goto;

sealed class SymlinkGotoInformation
{
  public WebContainer TargetContainer { get; set; }
  public WebParagraph TargetParagraph { get; set; }
  public WebParagraphColumn TargetColumn { get; set; }
  public WebArticle TargetArticle { get; set; }
  /// <summary>
  /// SymlinkContext and SymlinkContextID echo the input. TargetContextID is the target ID stored on
  /// the link, or 0 when the link element was not found.
  /// </summary>
  public AreaNodeType SymlinkContext { get; set; }
  public int SymlinkContextID { get; set; }
  public int TargetContextID { get; set; }
  public StringStringDictionary RawParameters { get; set; }
}
