/*
 * Copies the given paragraphs for the owning area list through ParagraphCopyController, showing a
 * wait cursor on the owner while the copy runs.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Main.ContentOperations.Paragraph.Copy;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.Paragraph
{
    internal sealed class AreaListCopyParagraphController
    {
        [NotNull] private readonly AreaArticleListUserControl m_Owner;

        public AreaListCopyParagraphController([NotNull] AreaArticleListUserControl owner)
        {
            m_Owner = owner;
        }


        public void CopyParagraphs([NotNull] IEnumerable<WebParagraph> paragraphs)
        {
            // The WaitCursor is disposed when the using block ends, including when the copy
            // throws.
            using (new WaitCursor(m_Owner))
            {
                var controller = new ParagraphCopyController(m_Owner);
                // ToArray takes one snapshot of the sequence before the copy controller receives
                // it.
                controller.CopyParagraphs(paragraphs.ToArray());
            }
        }
    }
}
