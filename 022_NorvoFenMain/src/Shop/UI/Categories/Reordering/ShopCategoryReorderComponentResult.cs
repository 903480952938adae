/*
 * Carries back from the reorder dialog whether anything was changed.
 */
namespace NorvoFen.Main.Shop.UI.Categories.Reordering;

public sealed class ShopCategoryReorderComponentResult
{
    public bool WasModified { get; init; }
}
