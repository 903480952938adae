/*
 * Pastes a paragraph into the owning area list at the position that
 * AreaListAddParagraphController.CreateAddInformation derives from the list, as a symlink when
 * asSymlink is true.
 */
using JetBrains.Annotations;
using NorvoFen.Main.Main.ContentOperations.Paragraph.Paste;
using NorvoFen.Main.Main.RightAreaSection.Combined;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.Paragraph
{
    internal sealed class AreaListPasteParagraphController
    {
        [NotNull] private readonly AreaArticleListUserControl m_Owner;

        public AreaListPasteParagraphController([NotNull] AreaArticleListUserControl owner)
        {
            m_Owner = owner;
        }


        public void PasteParagraphs(bool asSymlink)
        {
            // The paste target is built before the paste controller is created, and the symlink
            // flag is set on it before the paste.
            var addInformation = AreaListAddParagraphController.CreateAddInformation(m_Owner);
            addInformation.AsSymlink = asSymlink;
            var controller = new ParagraphPasteController(m_Owner);
            // When PasteParagraph returns false, nothing is refilled. On success, RefillAll is
            // called when IsOnSamePage is true, and Refill otherwise.
            if (controller.PasteParagraph(addInformation))
            {
                if (addInformation.IsOnSamePage())
                {
                    m_Owner.RefillAll();
                }
                else
                {
                    m_Owner.Refill();
                }
            }
        }
    }
}
