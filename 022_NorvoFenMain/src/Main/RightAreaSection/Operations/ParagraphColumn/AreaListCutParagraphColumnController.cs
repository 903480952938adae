/*
 * Cuts the given paragraph columns for the owning area list through ParagraphColumnCutController,
 * showing a wait cursor on the owner while the cut runs.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Main.ContentOperations.ParagraphColumn.Cut;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.ParagraphColumn
{
    internal sealed class AreaListCutParagraphColumnController
    {
        [NotNull] private readonly AreaArticleListUserControl m_Owner;

        public AreaListCutParagraphColumnController([NotNull] AreaArticleListUserControl owner)
        {
            m_Owner = owner;
        }


        public void CutParagraphColumns([NotNull] IEnumerable<WebParagraphColumn> paragraphColumns)
        {
            // The WaitCursor is disposed when the using block ends, including when the cut throws.
            using (new WaitCursor(m_Owner))
            {
                ParagraphColumnCutController controller = new(m_Owner);
                // ToArray takes one snapshot of the sequence before the cut controller receives
                // it.
                controller.CutParagraphColumns(paragraphColumns.ToArray());
            }
        }
    }
}
