/*
 * Holds edit state for an article option: a selected legal entity and per-language names.
 */
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.ArticleOptions;

internal sealed record ShopArticleOptionEditModel
{
    #region Properties

    public int? SelectedLegalEntityId { get; set; }

    public List<ShopLegalEntityModel> LegalEntities { get; init; } = [];

    /// <summary>
    /// Keys ignore case, so "en" and "EN" share one entry.
    /// </summary>
    public Dictionary<string, string> NameByLanguageCode { get; init; } =
        new(StringComparer.OrdinalIgnoreCase);

    #endregion
}
