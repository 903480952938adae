/*
 * Cuts the given paragraphs for the owning area list through ParagraphCutController, showing a
 * wait cursor on the owner while the cut runs.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Main.ContentOperations.Paragraph.Cut;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.Paragraph
{
    internal sealed class AreaListCutParagraphController
    {
        [NotNull] private readonly AreaArticleListUserControl m_Owner;

        public AreaListCutParagraphController([NotNull] AreaArticleListUserControl owner)
        {
            m_Owner = owner;
        }


        public void CutParagraphs([NotNull] IEnumerable<WebParagraph> paragraphs)
        {
            // The WaitCursor is disposed when the using block ends, including when the cut throws.
            using (new WaitCursor(m_Owner))
            {
                var controller = new ParagraphCutController(m_Owner);
                // ToArray takes one snapshot of the sequence before the cut controller receives
                // it.
                controller.CutParagraphs(paragraphs.ToArray());
            }
        }
    }
}
