/*
 * Compares two article edit models field by field to tell whether anything differs, and turns
 * legal entities and VAT factors into display text; the per-language maps and category ids are
 * compared by content, not by reference or order.
 */
using System.Collections.Generic;
using System.Linq;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.Articles;

public sealed partial class ShopArticleComponent : RalvenorComponentBase, IAsyncDisposable {
    private static bool articleEditModelsEqual(ShopArticleEditModel left, ShopArticleEditModel right) {
        return left.IsActive == right.IsActive
            && left.Number == right.Number
            && left.Ean == right.Ean
            && left.Weight == right.Weight
            && left.VatFactorToUse == right.VatFactorToUse
            && left.UseStockManagement == right.UseStockManagement
            && left.AllowOrdersWithZeroInStock == right.AllowOrdersWithZeroInStock
            && left.FreeShipping == right.FreeShipping
            && left.IsPhysicalGoods == right.IsPhysicalGoods
            && left.LegalGuaranteeNoticeMode == right.LegalGuaranteeNoticeMode
            && left.GaranLabelFileOid == right.GaranLabelFileOid
            && left.GaranTermsFileOid == right.GaranTermsFileOid
            && left.GaranTermsUrl == right.GaranTermsUrl
            && left.GaranLanguageCode == right.GaranLanguageCode
            && left.GaranByLanguageCode.Count == right.GaranByLanguageCode.Count
            && left.GaranByLanguageCode.All(item => right.GaranByLanguageCode.TryGetValue(item.Key, out var rightRow) && item.Value == rightRow)
            && left.UseGrundpreis == right.UseGrundpreis
            && left.GrundpreisMasseinheitValue == right.GrundpreisMasseinheitValue
            && left.GrundpreisMasseinheitUnit == right.GrundpreisMasseinheitUnit
            && left.GrundpreisBasiseinheitValue == right.GrundpreisBasiseinheitValue
            && left.GrundpreisBasiseinheitUnit == right.GrundpreisBasiseinheitUnit
            && left.SelectedLegalEntityId == right.SelectedLegalEntityId
            && left.SelectedCategoryIds.OrderBy(id => id).SequenceEqual(right.SelectedCategoryIds.OrderBy(id => id))
            && dictionaryEquals(left.NameByLanguageCode, right.NameByLanguageCode)
            && dictionaryEquals(left.DescriptionByLanguageCode, right.DescriptionByLanguageCode)
            && dictionaryEquals(left.ShortDescriptionByLanguageCode, right.ShortDescriptionByLanguageCode)
            && dictionaryEquals(left.PriceByLanguageCode, right.PriceByLanguageCode)
            && dictionaryEquals(left.NonReducedPriceByLanguageCode, right.NonReducedPriceByLanguageCode)
            && dictionaryEquals(left.SeoNameByLanguageCode, right.SeoNameByLanguageCode)
            && dictionaryEquals(left.SeoDescriptionByLanguageCode, right.SeoDescriptionByLanguageCode);
    }

    /// <summary>
    /// Values are compared with the default equality comparer of T, and keys are looked up with
    /// whatever comparer the right-hand dictionary uses.
    /// </summary>
    private static bool dictionaryEquals<T>(IReadOnlyDictionary<string, T> left, IReadOnlyDictionary<string, T> right) {
        return left.Count == right.Count
            && left.All(item => right.TryGetValue(item.Key, out var rightValue) && EqualityComparer<T>.Default.Equals(item.Value, rightValue));
    }

    private static string formatLegalEntity(ShopLegalEntityModel model) {
        // A blank or whitespace-only name drops the name and parentheses, leaving just "language /
        // currency".
        if (!string.IsNullOrWhiteSpace(model.Name)) {
            return $"{model.Name} ({model.LanguageCode} / {model.CurrencyCode})";
        }

        return model.LanguageCode + " / " + model.CurrencyCode;
    }

    private static string formatPercent(decimal factor) {
        var percent = factor * 100m;
        // Whole percentages print without decimals: 0.19 becomes 19 and prints "19". A fractional
        // one such as 0.075 becomes 7.5 and prints "7.5"; "0.##" rounds to at most two decimals,
        // using the current culture's separator.
        return percent == decimal.Truncate(percent)
            ? ((int)percent).ToString()
            : percent.ToString("0.##");
    }
}
