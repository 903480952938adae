using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Deletion;

/// <summary>Removes a paragraph column that nothing is left in.</summary>
public static partial class ParagraphColumnDeletionController
{
    /// <summary>Deletes the column when it holds no article any more; true when it was deleted.</summary>
    public static bool CheckDeleteEmptyColumn(WebParagraphColumn? column, StoreInformation? storeInformation = null)
    {
        if (column == null || column.IsNew || column.GetArticles().Count > 0) return false;
        column.Delete(storeInformation ?? StoreInformation.All);
        return true;
    }
}
