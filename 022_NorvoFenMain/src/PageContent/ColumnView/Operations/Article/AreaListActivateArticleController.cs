/*
 * Toggles the active state of the articles selected in the owning area list, then refills the list
 * so the rows show the new state.
 */
using JetBrains.Annotations;

using NorvoFen.Main.MainMaui.ContentOperations.Article.Activate;
using NorvoFen.Main.PageContent.ColumnView.Implementation;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.Article;

internal sealed class AreaListActivateArticleController {
    private readonly AreaArticleListUserControl _owner;

    public AreaListActivateArticleController([NotNull] AreaArticleListUserControl owner) {
        _owner = owner;
    }

    public void ToggleArticlesActiveState() {
        ArticleActivateController controller = new(_owner);
        // The selection is read in TypedSelectionMode.UnwindAll and only its Articles are handed
        // to ArticleActivateController.
        controller.ToggleArticlesActiveState(_owner.ListViewControl.SelectedItems.TypedSelection(TypedSelectionMode.UnwindAll).Articles);
        // The refill comes after the toggle, so the rebuilt rows carry the changed state.
        _owner.Refill();
    }
}
