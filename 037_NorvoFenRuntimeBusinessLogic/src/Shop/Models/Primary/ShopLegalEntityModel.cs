using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

/// <summary>
/// A legal entity of the shop ([ShopLegalEntity]): the seller for one language and currency, with
/// its number format, VAT rates, legal pages, e-mail attachments, payment methods and shipment
/// cost sets (the latter two rows of their own tables, parent: the legal entity).
/// </summary>
public partial class ShopLegalEntityModel : IShopEntity
{
    [JsonIgnore]
    public int? Id { get; set; }

    public string? Name { get; set; }

    public string LanguageCode { get; set; } = ShopLegalEntityDefaults.LanguageCode;

    public string CurrencyCode { get; set; } = ShopLegalEntityDefaults.CurrencyCode;

    public string DecimalSeparator { get; set; } = ShopLegalEntityDefaults.DecimalSeparator;

    public string ThousandsSeparator { get; set; } = ShopLegalEntityDefaults.ThousandsSeparator;

    public string? LegalGuaranteeNoticeLanguageCode { get; set; }

    public string? AgbPageOid { get; set; }

    public string? RevocationPageOid { get; set; }

    public string? ShipmentCostsPageOid { get; set; }

    public string? PrivacyPageOid { get; set; }

    public string? EMailAttachment01FileOid { get; set; }

    public string? EMailAttachment02FileOid { get; set; }

    /// <summary>The VAT rates as factors (0.19 for 19 %); articles and costs name one by its index.</summary>
    public List<decimal> VatFactors { get; set; } = new();

    /// <summary>The VAT factors as text, one after the other separated by ";" (invariant culture, e.g. "0.19;0.07").</summary>
    [JsonIgnore]
    public string VatFactorsRaw
    {
        get => string.Join(";", GetVatFactors().Select(f => f.ToString(System.Globalization.CultureInfo.InvariantCulture)));
        set => SetVatFactors((value ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(f => decimal.Parse(f.Trim(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture)));
    }

    [JsonIgnore]
    public List<ShopPaymentMethodModel> PaymentMethods { get; set; } = new();

    [JsonIgnore]
    public List<ShopShipmentCostSetModel> ShipmentCostSets { get; set; } = new();

    public ShopLegalEntityModel Initialize(ShopContext context)
    {
        var project = context.Project;
        LanguageCode = ShopLegalEntityDefaults.FromProject(project, "shop-default-language-code", ShopLegalEntityDefaults.LanguageCode).ToUpperInvariant();
        CurrencyCode = ShopLegalEntityDefaults.FromProject(project, "shop-default-currency-code", ShopLegalEntityDefaults.CurrencyCode).ToUpperInvariant();
        DecimalSeparator = ShopLegalEntityDefaults.FromProject(project, "shop-default-decimal-separator", ShopLegalEntityDefaults.DecimalSeparator);
        ThousandsSeparator = ShopLegalEntityDefaults.FromProject(project, "shop-default-thousands-separator", ShopLegalEntityDefaults.ThousandsSeparator);
        if (VatFactors.Count == 0) VatFactors.AddRange(ShopLegalEntityDefaults.VatFactors);
        return this;
    }

    public decimal[] GetVatFactors() => (VatFactors ?? new List<decimal>()).ToArray();

    public void SetVatFactors(IEnumerable<decimal> vatFactors)
    {
        var factors = (vatFactors ?? throw new ArgumentNullException(nameof(vatFactors))).ToList();
        if (!factors.All(ShopLegalEntityModelExtensions.IsSelectableVatFactor))
        {
            throw new ArgumentOutOfRangeException(nameof(vatFactors), "Ein MwSt.-Satz muss als Faktor zwischen 0 und 1 angegeben werden (z. B. 0,19 für 19 %).");
        }

        VatFactors = factors;
    }

    /// <summary>The text that names the legal entity in a selection.</summary>
    public string SelectedLegalEntityText() => $"{Name} ({LanguageCode}, {CurrencyCode})";

    public override string ToString() => SelectedLegalEntityText();
}

internal static class ShopLegalEntityDefaults
{
    public const string LanguageCode = @"DE";
    public const string CurrencyCode = @"EUR";
    public const string DecimalSeparator = @",";
    public const string ThousandsSeparator = @".";

    /// <summary>The German VAT rates, standard and reduced.</summary>
    public static readonly decimal[] VatFactors = { 0.19m, 0.07m };

    public static string FromProject(Webbing.Projects.WebProject project, string key, string fallback) =>
        project.SettingsDynamic.RetrieveValue(key, null) is { } value && !string.IsNullOrWhiteSpace(value.ToString())
            ? value.ToString()!.Trim()
            : fallback;
}
