/*
 * Holds one inline-editing selection: the resolved article, column, paragraph, container and page
 * objects, the kind of item selected, the editing scope, and extra values to serialize. Each
 * reload flag starts as true.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing;

using CommonInterfaces;
using RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using RuntimeBusinessLogic.Webbing.Pages;

public sealed class InlineEditingSelectionInformation
{
  public WebArticle Article { get; set; }

  public WebParagraphColumn Column { get; set; }

  public WebParagraph Paragraph { get; set; }

  public WebContainer Container { get; set; }

  public WebPage Page { get; set; }

  public SelectionType PrimaryType { get; set; }

  public ScopeType Scope { get; set; }

  /// <summary>
  /// The reload flags default to true. Nothing in the parser resets them, so callers change them
  /// only when they know a part is already current.
  /// </summary>
  public bool NeedReloadArticle { get; set; } = true;

  public bool NeedReloadColumn { get; set; } = true;

  public bool NeedReloadParagraph { get; set; } = true;

  public bool NeedReloadContainer { get; set; } = true;

  public bool NeedReloadPage { get; set; } = true;

  public StringObjectDictionary AdditionalValuesForSerialization { get; set; }
}
