namespace NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

/// <summary>
/// Where a legal entity's legal guarantee notice comes from (stored as int in
/// <c>ShopLegalEntityModel.LegalGuaranteeNoticeSource</c>): the official template of its language,
/// or a file of the project.
/// </summary>
public enum ShopLegalGuaranteeNoticeSourceMode
{
    OfficialTemplate = 0,

    File = 1,
}
