namespace NorvoFen.Main.Shop.UI.Categories;

/// <summary>
/// Editable model used by the shop category modal.
/// </summary>
internal sealed record ShopCategoryEditModel
{
    /// <summary>
    /// Gets or sets a value indicating whether the category is active.
    /// </summary>
    public bool IsActive { get; set; }

    /// <summary>
    /// Gets or sets the image object id.
    /// </summary>
    public string? ImageOid { get; set; }

    /// <summary>
    /// Gets or sets the selected legal entity id.
    /// </summary>
    public int? SelectedLegalEntityId { get; set; }

    /// <summary>
    /// Gets the available legal entities.
    /// </summary>
    public List<RuntimeBusinessLogic.Shop.Models.Primary.ShopLegalEntityModel> LegalEntities { get; init; } = new();

    /// <summary>
    /// Gets name values by language code.
    /// </summary>
    public Dictionary<string, string> NameByLanguageCode { get; init; } = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Gets description values by language code.
    /// </summary>
    public Dictionary<string, string> DescriptionByLanguageCode { get; init; } = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Gets SEO name values by language code.
    /// </summary>
    public Dictionary<string, string> SeoNameByLanguageCode { get; init; } = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Gets SEO description values by language code.
    /// </summary>
    public Dictionary<string, string> SeoDescriptionByLanguageCode { get; init; } = new(StringComparer.OrdinalIgnoreCase);
}
