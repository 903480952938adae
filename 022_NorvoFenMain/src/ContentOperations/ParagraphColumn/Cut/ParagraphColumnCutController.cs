/*
 * Prepares a cut of paragraph columns. It runs access checks, puts the column IDs on the producer
 * clipboard for the paste controller to take later, and marks the command routing state as dirty.
 */
using System.Linq;
using System.Windows.Forms;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.ContentOperations.ParagraphColumn.Cut
    {
    internal sealed class ParagraphColumnCutController
        {
        private readonly NorvoFen.ExtendedControls.Core.General.UIUpdating.IUpdateUI _owner;

        public ParagraphColumnCutController(NorvoFen.ExtendedControls.Core.General.UIUpdating.IUpdateUI owner)
            {
            _owner = owner;
            }

        /// <summary>
        /// Legt <c>paragraphColumns</c> zum Ausschneiden im Clipboard ab (diese kann der Einfüge-Controller auf der Zielseite dann hinzufügen).
        /// </summary>
        public void CutParagraphColumns(WebParagraphColumn[] paragraphColumns)
            {
            // An empty array does nothing, not even a state notification.
            if (paragraphColumns.Length > 0)
                {
                WebProject project = paragraphColumns[0].WebProject;
                // The project and the page-level check come only from the first column, so all
                // columns are treated as lying on that page. Only the Check call matters here,
                // since the block is empty.
                using (project.AccessControlCentral.Check(PageAccessOperation.EditArticle, paragraphColumns[0].Page))
                    {
                    }
                
                foreach (var article in paragraphColumns)
                    {
                    // Each column gets its own edit check before anything reaches the clipboard.
                    using (var x = project.AccessControlCentral.Check(AccessOperation.Edit, article))
                        {
                        }
                    }

                // No second argument is passed here, while the copy controller passes true.
                ProducerClipboard.PutParagraphColumnsOnClipboard(paragraphColumns.Select(s => s.ID).ToIntCollection());
                UICommandRoutingEngine.Current.NotifyStateDirty();
                }
            }
        }
    }
