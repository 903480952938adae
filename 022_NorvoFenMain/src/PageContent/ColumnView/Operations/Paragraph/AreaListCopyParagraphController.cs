/*
 * Copies a set of list paragraphs by handing them, turned into an array, to
 * ParagraphCopyController while a wait cursor is shown over the owning list control.
 */
using System.Collections.Generic;
using System.Linq;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Copy;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.Paragraph
{
    internal sealed class AreaListCopyParagraphController
    {
        private AreaArticleListUserControl ego;
        public AreaListCopyParagraphController(AreaArticleListUserControl owner)
        {
            this.ego = owner;
        }

        public void CopyParagraphs(IEnumerable<WebParagraph> paragraphs)
        {
            // The wait cursor is disposed at the end of the using block, so it is restored even if
            // the copy throws.
            using(new WaitCursor(this.ego))
            {
                new ParagraphCopyController().CopyParagraphs(paragraphs.ToArray());
            }
        }
    }
}
