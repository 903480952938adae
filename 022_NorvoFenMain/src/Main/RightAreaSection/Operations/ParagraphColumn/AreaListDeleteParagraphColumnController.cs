/*
 * Deletes the given paragraph columns through ParagraphColumnDeleteController on behalf of the
 * owning area list. The optional delete information is passed on unchanged, null included.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using NorvoFen.Main.Main.ContentOperations.ParagraphColumn.Delete;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.ParagraphColumn
{
    internal sealed class AreaListDeleteParagraphColumnController
    {
        [NotNull] private readonly AreaArticleListUserControl m_Owner;

        public AreaListDeleteParagraphColumnController([NotNull] AreaArticleListUserControl owner)
        {
            m_Owner = owner;
        }


        public void DeleteParagraphColumns([NotNull] IEnumerable<WebParagraphColumn> paragraphColumns, ParagraphColumnDeleteInformation info = null)
        {
            // The sequence is materialized once, so Any and the delete call do not enumerate the
            // caller's sequence twice.
            var paragraphColumnsArr = paragraphColumns.ToArray();
            // For an empty sequence no controller is created and the method returns without doing
            // anything.
            if (paragraphColumnsArr.Any())
            {
                ParagraphColumnDeleteController controller = new(m_Owner);
                controller.DeleteParagraphColumns(paragraphColumnsArr, info);
            }
        }
    }
}
