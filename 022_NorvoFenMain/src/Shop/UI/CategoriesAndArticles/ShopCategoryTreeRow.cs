/*
 * Builds the rows of a category tree: one synthetic filter node plus one row per category model.
 * Each row is keyed by its category id, and ParentKey links a child to its parent. The icon and
 * CSS class come from IsFilterNode and IsActive.
 */
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Optimized;

namespace NorvoFen.Main.Shop.UI.CategoriesAndArticles;

public sealed class ShopCategoryTreeRow
{
    /// <summary>
    /// The filter node uses this value as both its Key and its CategoryId, so a CategoryId of 0
    /// means no category filter.
    /// </summary>
    public const int FilterNodeId = 0;

    public int Key { get; init; }
    public int? ParentKey { get; init; }

    /// <summary>
    /// The real category id from database.
    /// - FilterNodeId (0) means: all categories / ignore category filter.
    /// - > 0 is a concrete category id.
    /// </summary>
    public int CategoryId { get; init; }

    public string Name { get; init; } = string.Empty;
    public bool IsFilterNode { get; init; }
    public string? Description { get; init; }

    public bool IsActive { get; init; } = true;

    /// <summary>
    /// Icon CSS class of the row.
    /// </summary>
    public string? IconCssClass
    {
        get
        {
            return IsFilterNode
                ? "bi bi-tags"
                : "bi bi-folder";
        }
    }

    public string RowCssClass
    {
        get
        {
            // Inactive rows get a marker class, and active rows get none.
            if (!IsActive)
            {
                return "zp-shop-categories-articles-inactive";
            }

            return string.Empty;
        }
    }

    public static ShopCategoryTreeRow CreateFilterNode()
    {
        return new ShopCategoryTreeRow
        {
            Key = FilterNodeId,
            ParentKey = null,
            CategoryId = FilterNodeId,
            Name = "Alle Artikel",
            IsFilterNode = true,
            IsActive = true
        };
    }

    public static ShopCategoryTreeRow FromModel(ShopCategoryInListModel model)
    {
        // A ParentId of 0 or below becomes null, which makes the row a root; for example, ParentId
        // 0 gives null and ParentId 7 gives 7. A blank name falls back to a fixed label.
        return new ShopCategoryTreeRow
        {
            Key = model.Id,
            ParentKey = model.ParentId > 0 ? model.ParentId : null,
            CategoryId = model.Id,
            Name = string.IsNullOrWhiteSpace(model.Name) ? "Kategorie" : model.Name,
            Description = model.Description,
            IsFilterNode = false,
            IsActive = model.IsActive
        };
    }
}
