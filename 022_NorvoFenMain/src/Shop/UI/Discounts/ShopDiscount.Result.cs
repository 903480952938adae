/*
 * Carries back to its caller whether the discounts dialog saved changes.
 */
namespace NorvoFen.Main.Shop.UI.Discounts;

public sealed class ShopDiscountsComponentResult
{
    public bool SavedChanges
    {
        get;
        init;
    }
}
