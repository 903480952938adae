/*
 * Puts paragraph column IDs on the application clipboard for a cut and then marks the command
 * routing state dirty. Access checks run before anything reaches the clipboard, and an empty array
 * does nothing.
 */
using System.Linq;
using JetBrains.Annotations;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Cut;

internal sealed class ParagraphColumnCutController
{
    private readonly IUpdateUI _owner;

    public ParagraphColumnCutController(IUpdateUI owner)
    {
        _owner = owner;
    }

    public void CutParagraphColumns([NotNull] WebParagraphColumn[] paragraphColumns)
    {
        if (paragraphColumns.Length > 0)
        {
            var webProject = paragraphColumns[0].WebProject;

            // Checks article editing on the page of the first column only, and all checks use the
            // first column's project. The returned object is disposed at once because no work runs
            // inside the block.
            using (webProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, paragraphColumns[0].Page))
            {
            }

            foreach (var paragraphColumn in paragraphColumns)
            {
                using (webProject.AccessControlCentral.Check(AccessOperation.Edit, paragraphColumn))
                {
                }
            }

            ProducerClipboard.PutParagraphColumnsOnClipboard(paragraphColumns.Select(s => s.ID).ToIntCollection());
            UICommandRoutingEngine.Current.NotifyStateDirty();
        }
    }
}
