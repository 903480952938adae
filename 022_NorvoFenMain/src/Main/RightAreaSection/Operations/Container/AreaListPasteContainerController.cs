/*
 * Pastes a container into the owning area list at the position that
 * AreaListAddContainerController.CreateAddInformation derives from the list's selection. The paste
 * is made as a symlink when asSymlink is true.
 */
using JetBrains.Annotations;
using NorvoFen.Main.Main.ContentOperations.Container.Paste;
using NorvoFen.Main.Main.RightAreaSection.Combined;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.Container
{
    internal sealed class AreaListPasteContainerController
    {
        [NotNull] private readonly AreaArticleListUserControl m_Owner;

        public AreaListPasteContainerController([NotNull] AreaArticleListUserControl owner)
        {
            m_Owner = owner;
        }


        public void PasteContainer(bool asSymlink)
        {
            // This call can select the first list item if nothing is selected.
            var addInformation = AreaListAddContainerController.CreateAddInformation(m_Owner);
            addInformation.AsSymlink = asSymlink;
            var controller = new ContainerPasteController(m_Owner);
            // When PasteContainer returns false, nothing is refilled. On success, RefillAll is
            // called when IsOnSamePage is true, and Refill otherwise.
            if (controller.PasteContainer(addInformation))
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
