/*
 * Data a confirmed option modal returns: whether changes were saved.
 */
namespace NorvoFen.Main.Shop.UI.ArticleOptions;

public sealed class ShopArticleOptionComponentResult
{
    #region Properties

    public bool SavedChanges { get; init; }

    #endregion
}
