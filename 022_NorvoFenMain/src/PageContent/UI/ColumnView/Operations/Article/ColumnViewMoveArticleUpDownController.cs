using ZetaAsync;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;
using NorvoFen.RuntimeBase.Model;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.Article;

/// <summary>
/// Moves the articles on the current tree selected node up or down.
/// </summary>
internal sealed class ColumnViewMoveArticleUpDownController
{
    /// <summary>
    /// Gets the column information instance on which this class operates.
    /// </summary>
    private readonly PageContentOneColumnComponentModel? _columnInfo;

    /// <summary>
    /// Creates a new instance of the movement controller.
    /// </summary>
    /// <param name="columnInfo">The <see cref="PageContentOneColumnComponentModel"/> instance</param>
    /// <param name="model">The <see cref="PageContentColumnViewComponentModel"/> which hosts 
    /// the given column information or null if there is no model.</param>
    public ColumnViewMoveArticleUpDownController(PageContentOneColumnComponentModel? columnInfo, PageContentColumnViewComponentModel? model)
    {
        _columnInfo = columnInfo;
    }

    /// <summary>
    /// Moves the tree selected item down or up.
    /// </summary>
    /// <param name="by">Delta by which to move</param>
    public void MoveSelectedItemBy(int by)
    {
        OneColumnSingleTreeItem? selectedItem = _columnInfo?.CurrentlySelectedModel;

        // Only articles are reordered; containers, paragraphs and columns are left untouched.
        if (selectedItem?.Entity is not RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle)
        {
            return;
        }

        // A missing column info gives an empty source, so the siblings come from an empty tree.
        var siblings = selectedItem.GetSiblings(_columnInfo?.TreeDataSource ?? []);
        int oldIndex = siblings.IndexOf(selectedItem);
        int newIndex = oldIndex + by;

        // Moving wraps around: with 4 siblings, moving the first up by 1 gives -1, so it becomes
        // the last (index 3); moving the last down gives index 4, so it becomes the first.
        if (newIndex < 0)
        {
            newIndex = siblings.Count - 1;
        }
        else if (newIndex >= siblings.Count)
        {
            newIndex = 0;
        }

        // The item is removed before it is inserted, so newIndex counts positions in the shortened
        // list; this only works if the list is the live sibling collection.
        siblings.RemoveAt(oldIndex);
        siblings.Insert(newIndex, selectedItem);

        // Update OrderPosition for all siblings
        OrderPositionHelper.EnsureOrderPositionsSet(siblings, new OrderPositionStoreInformation
        {
            AsynchronousMode = AsynchronousMode.StoreToDatabase
        });
    }
}
