namespace NorvoFen.Main.UI.Validation;

/// <summary>
/// The messages of the edit models' validation attributes, as constants so that attributes can
/// name them.
/// </summary>
internal static class ValidationMessages
{
    public const string ShopSettingsShopName_Required = "Bitte geben Sie einen Shop-Namen ein.";
    public const string ShopSettingsOwnerPostalAddressSingleLine_Required = "Bitte geben Sie die Anschrift des Shop-Betreibers (einzeilig) ein.";
    public const string ShopSettingsOwnerPostalAddressMultiLine_Required = "Bitte geben Sie die Anschrift des Shop-Betreibers (mehrzeilig) ein.";
    public const string ShopSettingsEMailAddress_Required = "Bitte geben Sie eine E-Mail-Adresse ein.";
    public const string ShopSettingsEMailAddress_EMailAddress = "Bitte geben Sie eine gültige E-Mail-Adresse ein.";
    public const string ShopSettingsBackendPassword_Required = "Bitte geben Sie ein Backend-Kennwort ein.";
    public const string ShopSettingsBackendPassword_MaxLength = "Das Backend-Kennwort darf höchstens 30 Zeichen lang sein.";
    public const string ShopSettingsShopPdfInvoice_Required = "Bitte wählen Sie aus, wie Rechnungen erstellt werden.";
    public const string ShopSettingsShopInvoiceNumberOffset_Range = "Der Startwert der Rechnungsnummern darf nicht negativ sein.";
    public const string ShopSettingsReCaptchaWebsiteKey_Required = "Bitte geben Sie den reCAPTCHA-Websiteschlüssel ein.";
    public const string ShopSettingsReCaptchaSecretKey_Required = "Bitte geben Sie den geheimen reCAPTCHA-Schlüssel ein.";
    public const string ShopSettingsLegalGuaranteeNoticePlacement_Required = "Bitte wählen Sie die Platzierung des Gewährleistungshinweises aus.";
    public const string ShopSettingsLegalGuaranteeNoticeDisplayMode_Required = "Bitte wählen Sie die Anzeige des Gewährleistungshinweises aus.";
    public const string ShopSettingsLegalGuaranteeLanguage_EnumDataType = "Die Sprache des Gewährleistungshinweises ist unbekannt.";
    public const string ShopSettingsLegalEntityName_StringLength = "Der Mandanten-Name darf höchstens 255 Zeichen lang sein.";
    public const string ShopSettingsLanguage_EnumDataType = "Die Sprache ist unbekannt.";
    public const string ShopSettingsCurrencyCode_Required = "Bitte geben Sie eine Währung ein.";
    public const string ShopSettingsCurrencyCode_EnumDataType = "Die Währung ist unbekannt.";
    public const string ShopSettingsDecimalSeparator_Required = "Bitte geben Sie ein Dezimaltrennzeichen ein.";
    public const string ShopSettingsVatFactors_Required = "Bitte geben Sie mindestens einen MwSt.-Satz ein.";
    public const string ShopSettingsAgbPageOid_Required = "Bitte wählen Sie die Seite mit den AGB aus.";
    public const string ShopSettingsRevocationPageOid_Required = "Bitte wählen Sie die Seite mit der Widerrufsbelehrung aus.";
    public const string ShopSettingsShipmentCostsPageOid_Required = "Bitte wählen Sie die Seite mit den Versandkosten aus.";
}
