/*
 * Holds the existence check that the preview's paragraph-column delete runs on a column it looked
 * up by ID.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ContentOperations.ParagraphColumn.Cut;
using NorvoFen.Main.ContentOperations.ParagraphColumn.Paste;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Preview.UI.Operations.ParagraphColumn;

internal static class PreviewParagraphColumnCutController
{
    /// <summary>
    /// Throws ZpMainException with the ID in the ParagraphColumnNotFound text when IsNullOrEmpty
    /// reports the column as null or empty; otherwise it returns without effect.
    /// </summary>
    public static void CheckParagraphColumnExists(int paragraphColumnID, WebParagraphColumn paragraphColumn)
    {
        if (paragraphColumn.IsNullOrEmpty())
        {
            throw new ZpMainException(string.Format(Resources.ParagraphColumnNotFound, paragraphColumnID));
        }
    }
}
