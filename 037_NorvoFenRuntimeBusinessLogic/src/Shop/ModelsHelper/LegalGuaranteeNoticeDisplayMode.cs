namespace NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

/// <summary>
/// How the shop shows the legal guarantee notice (stored as int in
/// <c>ShopSettingsModel.LegalGuaranteeNoticeDisplayMode</c>): behind a click, or always open.
/// </summary>
public enum LegalGuaranteeNoticeDisplayMode
{
    AfterClick = 0,

    Always = 1,
}
