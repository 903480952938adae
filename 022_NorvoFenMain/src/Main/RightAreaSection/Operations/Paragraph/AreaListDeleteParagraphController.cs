/*
 * Deletes the given paragraphs through ParagraphDeleteController on behalf of the owning area
 * list. The optional delete information is passed on unchanged, null included.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using NorvoFen.Main.Main.ContentOperations.Paragraph.Delete;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.Paragraph
{
    internal sealed class AreaListDeleteParagraphController
    {
        [NotNull] private readonly AreaArticleListUserControl m_Owner;

        public AreaListDeleteParagraphController([NotNull] AreaArticleListUserControl owner)
        {
            m_Owner = owner;
        }


        public void DeleteParagraphs([NotNull] IEnumerable<WebParagraph> paragraphs, ParagraphDeleteInformation info = null)
        {
            // The sequence is materialized once, so Any and the delete call do not enumerate the
            // caller's sequence twice.
            var paragraphsArr = paragraphs.ToArray();
            // For an empty sequence no controller is created and the method returns without doing
            // anything.
            if (paragraphsArr.Any())
            {
                ParagraphDeleteController controller = new(m_Owner);
                controller.DeleteParagraphs(paragraphsArr, info);
            }
        }
    }
}
