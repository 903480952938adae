/*
 * Defines the form records for the shop settings dialog and the package handed to Store. The
 * records carry DataAnnotations with message constants from ValidationMessages for form-level
 * checks. ShopSettingsEditCoordinator repeats the key checks itself when applying the records, so
 * both layers must agree when the rules change.
 */
using System.ComponentModel.DataAnnotations;
using NorvoFen.Main.UI.Validation;
using NorvoFen.RuntimeBusinessLogic.Shop;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

namespace NorvoFen.Main.Shop.UI.Settings;

/// <summary>
/// Bundles the edited enriched model with two flags, both false by default. Store regenerates all
/// bundles when WereLayoutValuesChanged is set and checks web fonts when FontsChanged is set.
/// </summary>
internal sealed class ShopSettingsEditStoreInformation
{
    public required ShopEnrichedSettingsModel Model { get; init; }

    public bool WereLayoutValuesChanged { get; init; }

    public bool FontsChanged { get; init; }
}

/// <summary>
/// This record is filled by CreateMainEditModel and read by ApplyMainEditModel. BackendPassword
/// holds the value after Rot13Entschluesseln, not the stored form.
/// </summary>
public sealed record ShopSettingsMainEditModel
{
    [Required(ErrorMessage = ValidationMessages.ShopSettingsShopName_Required)]
    public string? ShopName { get; set; }

    [Required(ErrorMessage = ValidationMessages.ShopSettingsOwnerPostalAddressSingleLine_Required)]
    public string? OwnerPostalAddressSingleLine { get; set; }

    [Required(ErrorMessage = ValidationMessages.ShopSettingsOwnerPostalAddressMultiLine_Required)]
    public string? OwnerPostalAddressMultiLine { get; set; }

    [Required(ErrorMessage = ValidationMessages.ShopSettingsEMailAddress_Required)]
    [EMailAddress(ErrorMessage = ValidationMessages.ShopSettingsEMailAddress_EMailAddress)]
    public string? EMailAddress { get; set; }

    /// <summary>
    /// The 30-character limit applies to the entered text before it is trimmed and passed through
    /// Rot13Verschluesseln.
    /// </summary>
    [Required(ErrorMessage = ValidationMessages.ShopSettingsBackendPassword_Required)]
    [MaxLength(30, ErrorMessage = ValidationMessages.ShopSettingsBackendPassword_MaxLength)]
    public string? BackendPassword { get; set; }

    [Required(ErrorMessage = ValidationMessages.ShopSettingsShopPdfInvoice_Required)]
    public string? ShopPdfInvoice { get; set; }

    /// <summary>
    /// Negative offsets fail validation, and zero is allowed.
    /// </summary>
    [Range(0, int.MaxValue, ErrorMessage = ValidationMessages.ShopSettingsShopInvoiceNumberOffset_Range)]
    public int ShopInvoiceNumberOffset { get; set; }

    public string? ShopInvoiceLogoImage { get; set; }
}

/// <summary>
/// Nullable enum properties let Required reject an unset choice. CreateOptionsEditModel always
/// fills them by casting the stored values.
/// </summary>
public sealed record ShopSettingsOptionsEditModel
{
    public bool UseStockManagement { get; set; }

    public bool AllowOrdersWithZeroInStock { get; set; }

    public bool ShowHelpMenu { get; set; }

    [Required(ErrorMessage = ValidationMessages.ShopSettingsReCaptchaWebsiteKey_Required)]
    public string? ReCaptchaWebsiteKey { get; set; }

    [Required(ErrorMessage = ValidationMessages.ShopSettingsReCaptchaSecretKey_Required)]
    public string? ReCaptchaSecretKey { get; set; }

    public bool GuaranteeLabelsEnabled { get; set; }

    [Required(ErrorMessage = ValidationMessages.ShopSettingsLegalGuaranteeNoticePlacement_Required)]
    public LegalGuaranteeNoticePlacement? LegalGuaranteeNoticePlacement { get; set; }

    [Required(ErrorMessage = ValidationMessages.ShopSettingsLegalGuaranteeNoticeDisplayMode_Required)]
    public LegalGuaranteeNoticeDisplayMode? LegalGuaranteeNoticeDisplayMode { get; set; }

    /// <summary>
    /// Defaults to ShopLanguage.German, and CreateOptionsEditModel replaces a null stored value
    /// with "de".
    /// </summary>
    [EnumDataType(typeof(ShopLanguage), ErrorMessage = ValidationMessages.ShopSettingsLegalGuaranteeLanguage_EnumDataType)]
    public string LegalGuaranteeNoticeLanguageCode { get; set; } = ShopLanguage.German;

    public string? LegalGuaranteeNoticeFileOid { get; set; }
}

/// <summary>
/// Name and LanguageCode have no Required attribute; the coordinator demands them only outside
/// simple shop mode.
/// </summary>
public sealed record ShopLegalEntityCoreEditModel
{
    [StringLength(255, ErrorMessage = ValidationMessages.ShopSettingsLegalEntityName_StringLength)]
    public string? Name { get; set; }

    [EnumDataType(typeof(ShopLanguage), ErrorMessage = ValidationMessages.ShopSettingsLanguage_EnumDataType)]
    public string? LanguageCode { get; set; }

    [Required(ErrorMessage = ValidationMessages.ShopSettingsCurrencyCode_Required)]
    [EnumDataType(typeof(ShopCurrency), ErrorMessage = ValidationMessages.ShopSettingsCurrencyCode_EnumDataType)]
    public string? CurrencyCode { get; set; }

    [Required(ErrorMessage = ValidationMessages.ShopSettingsDecimalSeparator_Required)]
    public string? DecimalSeparator { get; set; }

    public string? ThousandsSeparator { get; set; }

    /// <summary>
    /// Free text of percentages separated by semicolons, commas or spaces, as read by
    /// parseVatFactors. Required alone does not guarantee a usable rate.
    /// </summary>
    [Required(ErrorMessage = ValidationMessages.ShopSettingsVatFactors_Required)]
    public string? VatFactorsPercentText { get; set; }
}

public sealed record ShopLegalEntityInvoiceEditModel
{
    public string? EMailAttachment01FileOid { get; set; }

    public string? EMailAttachment02FileOid { get; set; }

    [Required(ErrorMessage = ValidationMessages.ShopSettingsAgbPageOid_Required)]
    public string? AgbPageOid { get; set; }

    [Required(ErrorMessage = ValidationMessages.ShopSettingsRevocationPageOid_Required)]
    public string? RevocationPageOid { get; set; }

    [Required(ErrorMessage = ValidationMessages.ShopSettingsShipmentCostsPageOid_Required)]
    public string? ShipmentCostsPageOid { get; set; }

    public string? PrivacyPageOid { get; set; }
}
