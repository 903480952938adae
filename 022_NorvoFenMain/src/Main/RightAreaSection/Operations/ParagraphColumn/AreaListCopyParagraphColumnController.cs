/*
 * Copies the given paragraph columns for the owning area list through
 * ParagraphColumnCopyController, showing a wait cursor on the owner while the copy runs.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Main.ContentOperations.ParagraphColumn.Copy;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.ParagraphColumn
{
    internal sealed class AreaListCopyParagraphColumnController
    {
        [NotNull] private readonly AreaArticleListUserControl m_Owner;

        public AreaListCopyParagraphColumnController([NotNull] AreaArticleListUserControl owner)
        {
            m_Owner = owner;
        }


        public void CopyParagraphColumns([NotNull] IEnumerable<WebParagraphColumn> columns)
        {
            // The WaitCursor is disposed when the using block ends, including when the copy
            // throws.
            using (new WaitCursor(m_Owner))
            {
                ParagraphColumnCopyController controller = new(m_Owner);
                // ToArray takes one snapshot of the sequence before the copy controller receives
                // it.
                controller.CopyParagraphColumns(columns.ToArray());
            }
        }
    }
}
