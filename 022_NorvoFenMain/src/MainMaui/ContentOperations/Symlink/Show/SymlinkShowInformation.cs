/*
 * Result type of ShowContextInfoHelper. It holds the looked-up element, its enclosing hierarchy
 * and the identity of the element it originates from.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;

namespace NorvoFen.Main.MainMaui.ContentOperations.Symlink.Show;

sealed class SymlinkShowInformation
{
  public WebProject Project { get; set; }
  public WebPage Page { get; set; }
  public WebContainer Container { get; set; }
  public WebParagraph Paragraph { get; set; }
  public WebParagraphColumn Column { get; set; }
  public WebArticle Article { get; set; }
  /// <summary>
  /// Entity is the element at the requested level, typed through the common interface so callers
  /// can treat all levels alike.
  /// </summary>
  public ISymlinkableEntity Entity { get; set; }
  public AreaNodeType Context { get; set; }
  public int ContextID { get; set; }
  /// <summary>
  /// OriginalElementID, OriginalElementType and OriginalPageID describe the link target for link
  /// elements and the element itself otherwise. The IDs are 0 when a lookup failed.
  /// </summary>
  public int OriginalElementID { get; set; }
  public SymlinkElementType OriginalElementType { get; set; }
  public int OriginalPageID { get; set; }
  public StringStringDictionary RawParameters { get; set; }
}
