namespace NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

/// <summary>The language codes of the shop, as the legal entities and the guarantee notice store them.</summary>
public static class ShopLanguage
{
    public const string German = ShopGuaranteeDocuments.DefaultLanguage;
}
