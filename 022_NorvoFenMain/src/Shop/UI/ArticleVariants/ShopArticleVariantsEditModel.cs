using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.Main.Shop.UI.Articles;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.ArticleVariants
{
    /// <summary>
    /// Reads and writes the price of the selected legal entity, keyed by that entity's language
    /// code.
    /// </summary>
    internal static class ShopArticleVariantEditModelExtensions
    {
        public static string SelectedLanguageCode(this ShopArticleVariantEditModel editModel)
        {
            // If SelectedLegalEntityId is null or matches no entity, the first legal entity is
            // used instead. The currency lookup below uses the same fallback, so language and
            // currency always come from one entity.
            ShopLegalEntityModel? selectedLegalEntity =
                editModel.LegalEntities.FirstOrDefault(entity => entity.Id == editModel.SelectedLegalEntityId) ??
                editModel.LegalEntities.FirstOrDefault();

            // The code is trimmed and upper-cased, so " de" becomes "DE". The price dictionaries
            // ignore case, so lookups still match keys stored in another case.
            string? legalEntityLanguageCode = selectedLegalEntity?.LanguageCode?.Trim().ToUpperInvariant();

            // If there is no entity, or the entity has no language code, the first key already in
            // PriceByLanguageCode is used. An empty string means no price can be read or written.
            return legalEntityLanguageCode ??
                   editModel.PriceByLanguageCode.Keys.FirstOrDefault() ??
                   string.Empty;
        }

        public static string SelectedCurrencyCode(this ShopArticleVariantEditModel editModel)
        {
            ShopLegalEntityModel? selectedLegalEntity =
                editModel.LegalEntities.FirstOrDefault(entity => entity.Id == editModel.SelectedLegalEntityId) ??
                editModel.LegalEntities.FirstOrDefault();

            // Returns an empty string when there is no legal entity or it has no currency code.
            return selectedLegalEntity?.CurrencyCode?.Trim() ?? string.Empty;
        }

        public static decimal SelectedPrice(this ShopArticleVariantEditModel editModel)
        {
            return GetSelectedValue(editModel, editModel.PriceByLanguageCode);
        }

        public static void SetSelectedPrice(this ShopArticleVariantEditModel editModel, decimal value)
        {
            SetSelectedValue(editModel, editModel.PriceByLanguageCode, value);
        }

        public static decimal SelectedNonReducedPrice(this ShopArticleVariantEditModel editModel)
        {
            return GetSelectedValue(editModel, editModel.NonReducedPriceByLanguageCode);
        }

        public static void SetSelectedNonReducedPrice(this ShopArticleVariantEditModel editModel, decimal value)
        {
            SetSelectedValue(editModel, editModel.NonReducedPriceByLanguageCode, value);
        }

        /// <summary>
        /// Returns 0 both when no language can be chosen and when the language has no entry, so
        /// callers cannot tell an unset price from a zero price.
        /// </summary>
        private static decimal GetSelectedValue(
            this ShopArticleVariantEditModel editModel,
            Dictionary<string, decimal> values)
        {
            string selectedLanguageCode = editModel.SelectedLanguageCode();

            if (string.IsNullOrWhiteSpace(selectedLanguageCode))
            {
                return 0;
            }

            if (!values.TryGetValue(selectedLanguageCode, out decimal value))
            {
                return 0;
            }

            return value;
        }

        /// <summary>
        /// Adds a new entry or overwrites the existing one for the selected language. Prices of
        /// other languages are left untouched.
        /// </summary>
        private static void SetSelectedValue(
            this ShopArticleVariantEditModel editModel,
            Dictionary<string, decimal> values,
            decimal value)
        {
            string selectedLanguageCode = editModel.SelectedLanguageCode();

            // With no usable language code the value is dropped silently rather than stored under
            // an empty key.
            if (string.IsNullOrWhiteSpace(selectedLanguageCode))
            {
                return;
            }

            values[selectedLanguageCode] = value;
        }
    }

    /// <summary>
    /// The editing state for one variant. Prices are held per language and are reached through the
    /// extension methods above, which follow the selected legal entity.
    /// </summary>
    internal sealed record ShopArticleVariantEditModel
    {
        /// <summary>
        /// Number of the shop article variant.
        /// </summary>
        public string? Number { get; set; }
        /// <summary>
        /// EAN of the shop article variant.
        /// </summary>
        public string? Ean { get; set; }
        /// <summary>
        /// Weight of the shop article variant.
        /// </summary>
        public decimal Weight { get; set; }
        /// <summary>
        /// Image of the shop article variant.
        /// </summary>
        public string? ImageOid { get; set; }
        /// <summary>
        /// Guaranty label mode of the shop article variant.
        /// </summary>
        public int GaranMode { get; set; }
        /// <summary>
        /// Guaranty label image of the shop article variant.
        /// </summary>
        public string? GaranLabelFileOid { get; set; }
        /// <summary>
        /// Guaranty terms document of the shop article variant.
        /// </summary>
        public string? GaranTermsFileOid { get; set; }
        /// <summary>
        /// Guaranty terms URL of the shop article variant.
        /// </summary>
        public string? GaranTermsUrl { get; set; }
        /// <summary>
        /// Selected guaranty edit language.
        /// </summary>
        public string GaranLanguageCode { get; set; } = "de";

        /// <summary>
        /// Localized guaranty edit values for the Webshop guaranty details.
        /// </summary>
        public Dictionary<string, ShopLocalizedGaranEditRow> GaranByLanguageCode { get; init; } =
            new Dictionary<string, ShopLocalizedGaranEditRow>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Whether the base price is used.
        /// </summary>
        public bool UseGrundpreis { get; set; }
        /// <summary>
        /// Base price unit of the Content volume value.
        /// </summary>
        public decimal GrundpreisMasseinheitValue { get; set; }
        /// <summary>
        /// Base price unit of the Content volume unit.
        /// </summary>
        public string? GrundpreisMasseinheitUnit { get; set; }
        /// <summary>
        /// Base price unit of the Base unit value.
        /// </summary>
        public decimal GrundpreisBasiseinheitValue { get; set; }
        /// <summary>
        /// Base price unit of the Base unit unit.
        /// </summary>
        public string? GrundpreisBasiseinheitUnit { get; set; }
        /// <summary>
        /// Legal entity of the shop article variant.
        /// </summary>
        public int? SelectedLegalEntityId { get; set; }

        public List<ShopLegalEntityModel> LegalEntities { get; init; } = [];

        public List<ShopArticleVariantOptionEditRow> OptionRows { get; init; } = [];

        /// <summary>
        /// The key comparer ignores case, which SelectedLanguageCode relies on because it
        /// upper-cases the codes it returns. Replacing this dictionary with one using the default
        /// comparer would break those lookups.
        /// </summary>
        public Dictionary<string, decimal> PriceByLanguageCode { get; init; } =
            new Dictionary<string, decimal>(StringComparer.OrdinalIgnoreCase);

        public Dictionary<string, decimal> NonReducedPriceByLanguageCode { get; init; } =
            new Dictionary<string, decimal>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// One option of the variant. SelectedValueId is null while no value is chosen.
    /// </summary>
    internal sealed class ShopArticleVariantOptionEditRow
    {
        public int OptionId { get; init; }
        public string Name { get; init; } = string.Empty;
        public int? SelectedValueId { get; set; }
        public List<ShopArticleVariantOptionValueChoice> Values { get; init; } = [];
    }

    internal sealed class ShopArticleVariantOptionValueChoice
    {
        public required int Id { get; init; }
        public required string Name { get; init; }
        public required ShopArticleOptionValueModel Model { get; init; }
    }
}
