/*
 * Holds one category's editable position in the reorder tree, next to the parent and position it
 * was loaded with, so changes are found by comparison. FromModel copies a list model, maps
 * non-positive parent ids to null for root categories, and uses a placeholder text when the name
 * is blank.
 */
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Optimized;

namespace NorvoFen.Main.Shop.UI.Categories.Reordering;

internal sealed class ShopCategoryReorderNode
{
    public int Id { get; init; }

    public int? ParentId { get; set; }

    public int? OriginalParentId { get; init; }

    public int OrderPosition { get; set; }

    public int OriginalOrderPosition { get; init; }

    public required string Text { get; init; }

    public bool IsActive { get; init; }

    public int Level { get; set; }

    public bool IsSelected { get; set; }

    /// <summary>
    /// Moving a node back to its loaded parent and position makes this false again, since only
    /// current and original values are compared.
    /// </summary>
    public bool WasModified =>
        ParentId != OriginalParentId ||
        OrderPosition != OriginalOrderPosition;

    public static ShopCategoryReorderNode FromModel(ShopCategoryInListModel model, int selectedCategoryId)
    {
        // The same normalized value seeds both ParentId and OriginalParentId, so a fresh node
        // never counts as modified.
        var normalizedParentId = normalizeParentId(model.ParentId);

        return new ShopCategoryReorderNode
        {
            Id = model.Id,
            ParentId = normalizedParentId,
            OriginalParentId = normalizedParentId,
            OrderPosition = model.OrderPosition,
            OriginalOrderPosition = model.OrderPosition,
            Text = string.IsNullOrWhiteSpace(model.Name) ? "Kategorie" : model.Name,
            IsActive = model.IsActive,
            IsSelected = model.Id == selectedCategoryId
        };
    }

    private static int? normalizeParentId(int parentId)
    {
        // Treats 0 or negative as no parent, e.g. 0 becomes null and 7 stays 7.
        return parentId > 0 ? parentId : null;
    }
}
