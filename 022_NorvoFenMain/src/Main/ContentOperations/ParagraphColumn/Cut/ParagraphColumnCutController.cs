/*
 * Places paragraph columns on the producer clipboard for a cut, after running access checks on the
 * first column's page and on each column. An empty array does nothing.
 */
using System.Linq;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Clipboard;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using WebProject = NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject;

namespace NorvoFen.Main.Main.ContentOperations.ParagraphColumn.Cut
{
    internal sealed class ParagraphColumnCutController
    {
        private readonly IUpdateUI _owner;

        public ParagraphColumnCutController(IUpdateUI owner)
        {
            _owner = owner;
        }

        public void CutParagraphColumns(WebParagraphColumn[] paragraphColumns)
        {
            if (paragraphColumns.Length != 0)
            {
                // All columns are taken to share the project of the first one, which supplies the
                // access control used for every check.
                WebProject webProject = paragraphColumns[0].WebProject;
                // The using blocks are empty: each Check is made only for its own effect, and all
                // checks run before the clipboard is written.
                using (webProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, paragraphColumns[0].Page))
                {
                }

                foreach (WebParagraphColumn paragraphColumn in paragraphColumns)
                {
                    using (webProject.AccessControlCentral.Check(AccessOperation.Edit, paragraphColumn))
                    {
                    }
                }

                ProducerClipboard.PutParagraphColumnsOnClipboard(paragraphColumns.Select(s => s.ID).ToIntCollection(), false, null);
                UICommandRoutingEngine.Current.NotifyStateDirty();
            }
        }
    }
}
