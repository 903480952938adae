/*
 * Cuts one paragraph column chosen in the preview and provides the column existence check that the
 * column delete controller also uses. The Column context is required, and the column is looked up
 * by ContextID and checked. It is then passed as a one-element list to the content-level cut
 * controller.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.ContentOperations.Article.Add;
using NorvoFen.Main.Main.ContentOperations.ParagraphColumn.Cut;
using NorvoFen.Main.App;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.Main.Properties;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.ParagraphColumn;

internal sealed class PreviewParagraphColumnCutController
{
  private readonly IUpdateUI _owner;

  public PreviewParagraphColumnCutController(IUpdateUI owner)
  {
    _owner = owner;
  }

  public void CutParagraphColumn(ParagraphColumnAddInformation information)
  {
    // Any context other than Column throws ArgumentOutOfRangeException before the lookup.
    if (information.Context != ArticleAddContext.Column)
    {
      throw new ArgumentOutOfRangeException("Context",
        information.Context,
        "Unerwarteter Kontext beim Paragraph-Column-Ausschneiden.");
    }

    WebParagraphColumn? paragraphColumn =
      MainHost.Instance.Project.ParagraphColumnManager.GetParagraphColumnByID(information.ContextID);

    CheckParagraphColumnExists(information.ContextID, paragraphColumn);

    new ParagraphColumnCutController(_owner).CutParagraphColumns(
    [
      paragraphColumn
    ]);
  }

  /// <summary>
  /// Throws ZpMainException with Resources.ParagraphColumnNotFound, formatted with the ID, when
  /// EmptyHelper reports the column null or empty.
  /// </summary>
  internal static void CheckParagraphColumnExists(int paragraphColumnID, WebParagraphColumn? paragraphColumn)
  {
    if (EmptyHelper.IsNullOrEmpty(paragraphColumn))
    {
      throw new ZpMainException(string.Format(Resources.ParagraphColumnNotFound, paragraphColumnID));
    }
  }
}
