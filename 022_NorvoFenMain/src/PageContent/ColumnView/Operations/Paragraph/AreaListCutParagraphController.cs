/*
 * Cuts a set of list paragraphs by passing them as an array to ParagraphCutController, which
 * unlike the copy path also receives the owning list control, while a wait cursor is shown on that
 * control.
 */
using System.Collections.Generic;
using System.Linq;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Cut;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.Paragraph
{
    internal sealed class AreaListCutParagraphController
    {
        private AreaArticleListUserControl ego;
        public AreaListCutParagraphController(AreaArticleListUserControl owner)
        {
            this.ego = owner;
        }

        public void CutParagraphs(IEnumerable<WebParagraph> paragraphs)
        {
            // Disposing the WaitCursor at the end of the using block restores the cursor whether
            // the cut finishes or throws.
            using(new WaitCursor(this.ego))
            {
                new ParagraphCutController(ego).CutParagraphs(paragraphs.ToArray());
            }
        }
    }
}
