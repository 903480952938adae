/*
 * Pastes a paragraph column into the owning area list at the position that
 * AreaListAddParagraphColumnController.CreateAddInformation derives from the list's selection. The
 * paste is made as a symlink when asSymlink is true.
 */
using JetBrains.Annotations;
using NorvoFen.Main.Main.ContentOperations.ParagraphColumn.Paste;
using NorvoFen.Main.Main.RightAreaSection.Combined;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.ParagraphColumn
{
    internal sealed class AreaListPasteParagraphColumnController
    {
        [NotNull] private readonly AreaArticleListUserControl m_Owner;

        public AreaListPasteParagraphColumnController([NotNull] AreaArticleListUserControl owner)
        {
            m_Owner = owner;
        }


        public void PasteParagraphColumns(bool asSymlink)
        {
            // Throws ArgumentOutOfRangeException when the selected item is none of the four
            // content types, and may select the first item if nothing is selected.
            var addInformation = AreaListAddParagraphColumnController.CreateAddInformation(m_Owner);
            addInformation.AsSymlink = asSymlink;
            var controller = new ParagraphColumnPasteController(m_Owner);
            // When PasteParagraphColumn returns false, nothing is refilled. On success, RefillAll
            // is called when IsOnSamePage is true, and Refill otherwise.
            if (controller.PasteParagraphColumn(addInformation))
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
