/*
 * Toggles the active state of every article in the owning area list's selection through
 * ArticleActivateController. It then refills the list.
 */
using JetBrains.Annotations;
using NorvoFen.Main.Main.ContentOperations.Article.Activate;
using NorvoFen.Main.Main.RightAreaSection.Combined;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.Article
{
    internal sealed class AreaListActivateArticleController
    {
        [NotNull] private readonly AreaArticleListUserControl m_Owner;

        public AreaListActivateArticleController([NotNull] AreaArticleListUserControl owner)
        {
            m_Owner = owner;
        }


        public void ToggleArticlesActiveState()
        {
            ArticleActivateController controller = new(m_Owner);
            // The selection is read in UnwindAll mode, and only its Articles are passed on; other
            // selected item kinds are not handed to the toggle.
            controller.ToggleArticlesActiveState(m_Owner.ListViewControl.SelectedItems.TypedSelection(TypedSelectionMode.UnwindAll).Articles);
            // Refill runs only after the toggle call has returned.
            m_Owner.Refill();
        }
    }
}
