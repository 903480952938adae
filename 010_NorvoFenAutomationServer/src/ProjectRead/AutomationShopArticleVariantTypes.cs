using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

// Built once: the callers construct the copy in ShopArticleCli.Results.cs.
#if AUTOMATION_SERVER_DUPLICATES
/// <summary>
/// Per-language texts of a variant; Title is required while PurchaseTitle and Description may be
/// null.
/// </summary>
public sealed record ShopArticleVariantLanguageInfo(
    [property: JsonPropertyName("language_id")] int LanguageId,
    [property: JsonPropertyName("title")] string Title,
    [property: JsonPropertyName("purchase_title")] string? PurchaseTitle,
    [property: JsonPropertyName("description")] string? Description);
#endif

// Built once: the callers construct the copy in ShopArticleOptionMutationResult.cs.
#if AUTOMATION_SERVER_DUPLICATES
/// <summary>
/// Option value chosen for a variant, carrying its group's id and label inline so a reader needs no
/// separate group lookup.
/// </summary>
public sealed record ShopArticleOptionValueInfo(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("article_id")] int ArticleId,
    [property: JsonPropertyName("article_option_group_id")] int ArticleOptionGroupId,
    [property: JsonPropertyName("article_option_group_label")] string ArticleOptionGroupLabel,
    [property: JsonPropertyName("text")] string Text,
    [property: JsonPropertyName("short_text")] string ShortText,
    [property: JsonPropertyName("key")] string Key);
#endif

/// <summary>
/// One article variant as serialized JSON. The JsonPropertyName values are the wire contract, so
/// renaming a C# parameter is harmless but changing a name string changes the JSON. Grundpreis
/// fields are all nullable and may be absent together; the latest calculation pairs are
/// non-nullable, so each value and its unit are always emitted.
/// </summary>
public sealed record ShopArticleVariantInfo(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("article_id")] int ArticleId,
    [property: JsonPropertyName("position")] int Position,
    [property: JsonPropertyName("order_position")] int OrderPosition,
    [property: JsonPropertyName("number")] string? Number,
    [property: JsonPropertyName("vendor")] string? Vendor,
    [property: JsonPropertyName("ean")] string? Ean,
    [property: JsonPropertyName("weight")] decimal Weight,
    [property: JsonPropertyName("image_oid")] string ImageOid,
    [property: JsonPropertyName("image_asset")] AssetInfo? ImageAsset,
    [property: JsonPropertyName("use_grundpreis")] bool? UseGrundpreis,
    [property: JsonPropertyName("grundpreis_masseinheit_value")] decimal? GrundpreisMasseinheitValue,
    [property: JsonPropertyName("grundpreis_masseinheit_unit")] string? GrundpreisMasseinheitUnit,
    [property: JsonPropertyName("grundpreis_basiseinheit_value")] decimal? GrundpreisBasiseinheitValue,
    [property: JsonPropertyName("grundpreis_basiseinheit_unit")] string? GrundpreisBasiseinheitUnit,
    [property: JsonPropertyName("latest_calculation_result_value1")] decimal LatestCalculationResultValue1,
    [property: JsonPropertyName("latest_calculation_result_unit1")] string LatestCalculationResultUnit1,
    [property: JsonPropertyName("latest_calculation_result_value2")] decimal LatestCalculationResultValue2,
    [property: JsonPropertyName("latest_calculation_result_unit2")] string LatestCalculationResultUnit2,
    [property: JsonPropertyName("languages")] IReadOnlyList<ShopArticleVariantLanguageInfo> Languages,
    [property: JsonPropertyName("option_values")] IReadOnlyList<ShopArticleOptionValueInfo> OptionValues);

/// <summary>
/// Result of adding, changing or removing a variant. Mutation and DeletedVariant are nullable, so a
/// serialized result can carry null there, while Project, Shop, Article and Variant are always
/// expected to be present.
/// </summary>
public sealed record ShopArticleVariantMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo? Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("article")] ShopArticleInfo Article,
    [property: JsonPropertyName("variant")] ShopArticleVariantInfo Variant,
    [property: JsonPropertyName("deleted_variant")] ShopArticleVariantInfo? DeletedVariant);
