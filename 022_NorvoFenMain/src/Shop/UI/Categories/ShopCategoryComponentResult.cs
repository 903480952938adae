namespace NorvoFen.Main.Shop.UI.Categories;

/// <summary>
/// Result model returned when the category modal closes.
/// </summary>
public sealed class ShopCategoryComponentResult
{
    /// <summary>
    /// Gets or sets a value indicating whether changes were saved.
    /// </summary>
    public bool SavedChanges { get; set; }
}
