using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Structured legal entity contract.
/// </summary>
public sealed record ShopLegalEntityInfo(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("language_code")] string LanguageCode,
    [property: JsonPropertyName("currency_code")] string CurrencyCode,
    [property: JsonPropertyName("decimal_separator")] string DecimalSeparator,
    [property: JsonPropertyName("thousands_separator")] string ThousandsSeparator,
    [property: JsonPropertyName("vat_factors")] IReadOnlyList<decimal> VatFactors,
    [property: JsonPropertyName("agb_page_oid")] string AgbPageOid,
    [property: JsonPropertyName("revocation_page_oid")] string RevocationPageOid,
    [property: JsonPropertyName("shipment_costs_page_oid")] string ShipmentCostsPageOid,
    [property: JsonPropertyName("privacy_page_oid")] string PrivacyPageOid,
    [property: JsonPropertyName("email_attachment01_file_oid")] string EMailAttachment01FileOid,
    [property: JsonPropertyName("email_attachment02_file_oid")] string EMailAttachment02FileOid,
    [property: JsonPropertyName("payment_method_count")] int PaymentMethodCount,
    [property: JsonPropertyName("shipment_cost_set_count")] int ShipmentCostSetCount);
