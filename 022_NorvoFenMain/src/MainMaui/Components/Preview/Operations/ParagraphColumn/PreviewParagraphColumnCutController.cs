/*
 * Supplies the existence check for paragraph columns used by the preview delete controller.
 */
using NorvoFen.Main.App;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.ParagraphColumn;

internal static class PreviewParagraphColumnCutController
{
    public static void CheckParagraphColumnExists(int paragraphColumnID, WebParagraphColumn? paragraphColumn)
    {
        // A column for which IsNullOrEmpty reports true throws ParagraphColumnNotFound, formatted
        // with the requested ID.
        if (paragraphColumn.IsNullOrEmpty())
        {
            throw new ZpMainException(string.Format(Properties.Resources.ParagraphColumnNotFound, paragraphColumnID));
        }
    }
}
