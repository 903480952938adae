/*
 * Places the IDs of the selected paragraphs on the producer clipboard, passing false as the second
 * argument where the copy path passes true. Before that it runs an EditArticle check on the first
 * paragraph's page and an Edit check on every paragraph. Afterwards it marks the command routing
 * state dirty.
 */
using System.Linq;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.CommandRouting.Core;


namespace NorvoFen.Main.ContentOperations.Paragraph.Cut
{
    internal sealed class ParagraphCutController
    {
        private readonly IUpdateUI _owner;

        public ParagraphCutController(IUpdateUI owner)
        {
            _owner = owner;
        }

        public void CutParagraphs(WebParagraph[] paragraphs)
        {
            if (paragraphs.Length > 0)
            {
                // The first paragraph's project and page stand for the whole selection. The page
                // check runs once, and its disposable result is released at once because the block
                // is empty.
                var webProject = paragraphs[0].WebProject;
                using (webProject.AccessControlCentral.Check(PageAccessOperation.EditArticle,
                        paragraphs[0].Page)            
                   )
                {
                }

                // Each paragraph then gets its own Edit check, released at the end of its loop
                // pass, all before the clipboard call.
                foreach (var p in paragraphs)
                {
                    using var _ =
                    webProject.AccessControlCentral.Check(AccessOperation.Edit, p); 
                }


                ProducerClipboard.PutParagraphsOnClipboard(paragraphs.Select(s => s.ID).ToIntCollection(), false, null);
                UICommandRoutingEngine.Current.NotifyStateDirty();
            }
        }
    }
}
