namespace NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

/// <summary>
/// Whether an article's product detail page shows the legal guarantee notice (stored as int in
/// <c>ShopArticleModel.LegalGuaranteeNoticeMode</c>, the values of the editor's choice list).
/// </summary>
public enum LegalGuaranteeNoticeMode
{
    /// <summary>As the shop's or legal entity's placement says.</summary>
    UseSystemSetting = 0,

    Always = 1,

    Never = 2,
}
