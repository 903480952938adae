namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

/// <summary>The shop's tables in the project database (the shop block of Schema.sql).</summary>
internal static class ShopTables
{
    public const string Settings = @"ShopSettings";
    public const string LegalEntity = @"ShopLegalEntity";
    public const string PaymentMethod = @"ShopPaymentMethod";
    public const string ShipmentCostSet = @"ShopShipmentCostSet";
    public const string ShipmentCost = @"ShopShipmentCost";
    public const string Category = @"ShopCategory";
    public const string Article = @"ShopArticle";
    public const string ArticlesCategories = @"ShopArticlesCategories";
    public const string ArticleOption = @"ShopArticleOption";
    public const string ArticleOptionValue = @"ShopArticleOptionValue";
    public const string ArticleImage = @"ShopArticleImage";
    public const string ArticleVariant = @"ShopArticleVariant";
    public const string ArticleAttributeSet = @"ShopArticleAttributeSet";
    public const string ArticleAttribute = @"ShopArticleAttribute";
    public const string ArticleAttributeValue = @"ShopArticleAttributeValue";
    public const string Discount = @"ShopDiscount";
    public const string DiscountRestriction = @"ShopDiscountRestriction";
    public const string OptionValue = @"ShopOptionValue";
    public const string Text = @"ShopText";

    public static readonly string[] All =
    {
        Settings, LegalEntity, PaymentMethod, ShipmentCostSet, ShipmentCost, Category, Article, ArticlesCategories,
        ArticleOption, ArticleOptionValue, ArticleImage, ArticleVariant, ArticleAttributeSet, ArticleAttribute, ArticleAttributeValue, Discount, DiscountRestriction,
        OptionValue, Text,
    };
}
