/*
 * Holds the form state for editing one shop article attribute: its type, settings for text,
 * numeric and select kinds, a legal entity picked from a list, and names and select values per
 * language.
 */
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;

namespace NorvoFen.Main.Shop.UI.ArticleAttributes
{
    internal sealed record ShopArticleAttributeEditModel
    {
        public ShopArticleAttribute Type { get; set; }

        public int TextMultiLineRowCount { get; set; }

        public decimal NumericMinValue { get; set; }

        public decimal NumericMaxValue { get; set; }
        public bool NumericAllowFloat { get; set; }

        public bool SelectAllowOwnValues { get; set; }

        public bool SelectShowEmpty { get; set; }

        /// <summary>
        /// Null means no legal entity is selected.
        /// </summary>
        public int? SelectedLegalEntityId { get; set; }

        public List<ShopLegalEntityModel> LegalEntities { get; init; } = new();

        /// <summary>
        /// Language codes are matched ignoring case, so "de" and "DE" share one entry.
        /// </summary>
        public Dictionary<string, string> NameByLanguageCode {
            get;
            init;
        } = new(StringComparer.OrdinalIgnoreCase);

        public Dictionary<string, string> SelectListValuesByLanguageCode { get; init; } = new(StringComparer.OrdinalIgnoreCase);
    }
}
