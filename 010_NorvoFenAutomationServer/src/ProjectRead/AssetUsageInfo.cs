/*
 * Holds one usage record for an asset, read from or written to JSON whose keys are snake_case and
 * set by JsonPropertyName on each generated property. The values fall into two groups of location
 * fields: one names a page, article, container, paragraph, column and attribute, and the other,
 * alongside the InShop flag, names a shop entity, category, article, variant, setting and option
 * value.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// When System.Text.Json builds this record through its constructor, a key missing from the JSON
/// leaves its parameter at the default (0, false or null). A JSON null given for any int or bool
/// field makes deserialization throw instead.
/// </summary>
public sealed record AssetUsageInfo(
    [property: JsonPropertyName("type")] string Type,
    [property: JsonPropertyName("ui_name")] string UiName,
    [property: JsonPropertyName("can_goto")] bool CanGoto,
    [property: JsonPropertyName("page_id")] int PageId,
    [property: JsonPropertyName("page_name")] string PageName,
    [property: JsonPropertyName("article_id")] int ArticleId,
    [property: JsonPropertyName("article_name")] string ArticleName,
    [property: JsonPropertyName("container_id")] int ContainerId,
    [property: JsonPropertyName("paragraph_id")] int ParagraphId,
    [property: JsonPropertyName("paragraph_column_id")] int ParagraphColumnId,
    [property: JsonPropertyName("attribute_id")] int AttributeId,
    [property: JsonPropertyName("attribute_name")] string AttributeName,
    [property: JsonPropertyName("in_shop")] bool InShop,
    [property: JsonPropertyName("shop_entity_name")] string ShopEntityName,
    [property: JsonPropertyName("shop_category_id")] int ShopCategoryId,
    [property: JsonPropertyName("shop_category_name")] string ShopCategoryName,
    [property: JsonPropertyName("shop_article_id")] int ShopArticleId,
    [property: JsonPropertyName("shop_article_name")] string ShopArticleName,
    [property: JsonPropertyName("shop_article_variant_id")] int ShopArticleVariantId,
    [property: JsonPropertyName("shop_article_variant_name")] string ShopArticleVariantName,
    [property: JsonPropertyName("shop_setting_id")] int ShopSettingId,
    [property: JsonPropertyName("shop_setting_name")] string ShopSettingName,
    [property: JsonPropertyName("shop_option_value_id")] int ShopOptionValueId,
    [property: JsonPropertyName("shop_option_value_name")] string ShopOptionValueName
);
