using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Read-only snapshot of the shop configuration plus the on-disk shop
/// database for the currently active Zeta project. The serialized
/// shape is defined by the <see cref="JsonPropertyNameAttribute"/>
/// declarations below.
/// </summary>
public sealed record ShopStateInfo(
    [property: JsonPropertyName("enabled")] bool Enabled,
    [property: JsonPropertyName("was_ever_enabled")] bool WasEverEnabled,
    [property: JsonPropertyName("attributes_enabled")] bool AttributesEnabled,
    [property: JsonPropertyName("allow_only_simple_shop")] bool AllowOnlySimpleShop,
    [property: JsonPropertyName("calculated_use_simple_shop")] bool CalculatedUseSimpleShop,
    [property: JsonPropertyName("default_language_code")] string DefaultLanguageCode,
    [property: JsonPropertyName("default_currency_code")] string DefaultCurrencyCode,
    [property: JsonPropertyName("default_decimal_separator")] string DefaultDecimalSeparator,
    [property: JsonPropertyName("default_thousands_separator")] string DefaultThousandsSeparator,
    [property: JsonPropertyName("database_path")] string DatabasePath,
    [property: JsonPropertyName("database_exists")] bool DatabaseExists,
    [property: JsonPropertyName("database_size_in_bytes")] long? DatabaseSizeInBytes,
    [property: JsonPropertyName("database_readable")] bool DatabaseReadable,
    [property: JsonPropertyName("server_api_key_configured")] bool ServerApiKeyConfigured,
    [property: JsonPropertyName("settings")] ShopSettingsInfo? Settings,
    [property: JsonPropertyName("counts")] ShopCountsInfo? Counts,
    [property: JsonPropertyName("warnings")] IReadOnlyList<string> Warnings);

/// <summary>
/// ShopSettings subset of ShopStateInfo. The
/// <see cref="JsonPropertyNameAttribute"/> declarations here define
/// the serialized shape.
/// </summary>
public sealed record ShopSettingsInfo(
    [property: JsonPropertyName("shop_name")] string ShopName,
    [property: JsonPropertyName("email_address")] string? EMailAddress,
    [property: JsonPropertyName("owner_postal_address_configured")] bool OwnerPostalAddressConfigured,
    [property: JsonPropertyName("backend_password_configured")] bool BackendPasswordConfigured,
    [property: JsonPropertyName("invoice_pdf_configured")] bool InvoicePdfConfigured,
    [property: JsonPropertyName("invoice_logo_image_oid")] string? InvoiceLogoImageOid,
    [property: JsonPropertyName("invoice_number_offset")] int InvoiceNumberOffset,
    [property: JsonPropertyName("use_stock_management")] bool UseStockManagement,
    [property: JsonPropertyName("allow_orders_with_zero_in_stock")] bool AllowOrdersWithZeroInStock,
    [property: JsonPropertyName("show_help_menu")] bool ShowHelpMenu,
    [property: JsonPropertyName("recaptcha_website_key_configured")] bool ReCaptchaWebsiteKeyConfigured,
    [property: JsonPropertyName("recaptcha_secret_key_configured")] bool ReCaptchaSecretKeyConfigured);
