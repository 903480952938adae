namespace NorvoFen.Main.Shop.UI.LegalEntities;

/// <summary>
/// Represents the result of the Shop legal entities popup.
/// </summary>
public sealed class ShopLegalEntitiesComponentResult
{
    /// <summary>
    /// Gets a value indicating whether legal entities were modified.
    /// </summary>
    public bool SavedChanges { get; init; }
}
