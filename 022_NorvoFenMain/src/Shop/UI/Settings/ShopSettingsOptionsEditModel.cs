/*
 * Holds the shop's editable settings as a record whose properties can all be set, so a settings
 * form can read and change each value.
 */
namespace NorvoFen.Main.Shop.UI.Settings;

public sealed record ShopSettingsOptionsEditModel
{
    public bool UseStockManagement { get; set; }

    public bool AllowOrdersWithZeroInStock { get; set; }

    public bool ShowHelpMenu { get; set; }

    public string ReCaptchaWebsiteKey { get; set; }

    public string ReCaptchaSecretKey { get; set; }

    public bool GuaranteeLabelsEnabled { get; set; }

    public int LegalGuaranteeNoticePlacement { get; set; }

    public int LegalGuaranteeNoticeDisplayMode { get; set; }

    public string LegalGuaranteeNoticeFileOid { get; set; }

    /// <summary>
    /// Starts at the configured default code, while the other strings start as null.
    /// </summary>
    public string LegalGuaranteeNoticeLanguageCode { get; set; } = Configurations.DEFAULT_LANGUAGE_CODE;
}
