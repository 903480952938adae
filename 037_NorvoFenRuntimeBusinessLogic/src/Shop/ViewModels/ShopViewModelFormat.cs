using System.Globalization;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

/// <summary>How the shop's lists show values: amounts in the number format of a legal entity, flags as "Ja"/"Nein".</summary>
internal static class ShopViewModelFormat
{
    public static string YesNo(bool value) => value ? "Ja" : "Nein";

    public static string Date(DateTime value) => value.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);

    /// <summary>A number with two decimals in the entity's separators ("1.234,50").</summary>
    public static string Number(decimal value, ShopLegalEntityModel? entity, int decimals = 2)
    {
        var format = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
        format.NumberDecimalSeparator = string.IsNullOrEmpty(entity?.DecimalSeparator) ? "," : entity!.DecimalSeparator;
        format.NumberGroupSeparator = entity?.ThousandsSeparator ?? ".";
        return value.ToString("N" + decimals, format);
    }

    /// <summary>An amount with the entity's currency ("4,90 EUR"), or a percentage ("5,00 %").</summary>
    public static string Amount(decimal value, ShopAmountMode mode, ShopLegalEntityModel? entity) =>
        mode == ShopAmountMode.Percentage
            ? $"{Number(value, entity)} %"
            : $"{Number(value, entity)} {entity?.CurrencyCode ?? ShopLegalEntityDefaults.CurrencyCode}".TrimEnd();

    /// <summary>The default legal entity of the shop (a new, unsaved one with the defaults when there is none).</summary>
    public static ShopLegalEntityModel DefaultEntity(ShopContext? context) =>
        context == null
            ? new ShopLegalEntityModel()
            : new ShopLegalEntityController(context).GetDefaultEntity() ?? new ShopLegalEntityModel().Initialize(context);

    public static string? LanguageCode(ShopContext? context, string? languageCode) =>
        !string.IsNullOrWhiteSpace(languageCode) ? languageCode!.Trim().ToUpperInvariant() : DefaultEntity(context).LanguageCode;
}
