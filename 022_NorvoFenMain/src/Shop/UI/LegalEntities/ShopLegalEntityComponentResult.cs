/*
 * Returned by ShowShopLegalEntityComponent only when the dialog is confirmed; otherwise the caller
 * gets null.
 */
namespace NorvoFen.Main.Shop.UI.LegalEntities;

public sealed class ShopLegalEntityComponentResult
{
    public bool SavedChanges { get; init; }
}
