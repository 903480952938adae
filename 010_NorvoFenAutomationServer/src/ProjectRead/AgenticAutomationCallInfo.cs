using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead
{
    /// <summary>
    /// Shop discount catalog result.
    /// </summary>
    /// <param name="Metadata">Tool metadata.</param>
    /// <param name="Project">Project identity.</param>
    /// <param name="Shop">Shop identity.</param>
    /// <param name="Count">Discount count.</param>
    /// <param name="Discounts">Discount snapshots.</param>
    public sealed record ShopDiscountsListResult(
        [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
        [property: JsonPropertyName("project")] ProjectInfo Project,
        [property: JsonPropertyName("shop")] ShopStateInfo Shop,
        [property: JsonPropertyName("count")] int Count,
        [property: JsonPropertyName("discounts")] IReadOnlyList<ShopDiscountInfo> Discounts);

    /// <summary>
    /// Shop discount mutation result.
    /// </summary>
    /// <param name="Metadata">Tool metadata.</param>
    /// <param name="Mutation">Mutation summary.</param>
    /// <param name="Project">Project identity.</param>
    /// <param name="Shop">Shop identity.</param>
    /// <param name="Discount">Mutated discount snapshot, if any.</param>
    /// <param name="DeletedDiscount">Deleted discount snapshot, if any.</param>
    public sealed record ShopDiscountMutationResult(
        [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
        [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
        [property: JsonPropertyName("project")] ProjectInfo Project,
        [property: JsonPropertyName("shop")] ShopStateInfo Shop,
        [property: JsonPropertyName("discount")] ShopDiscountInfo? Discount,
        [property: JsonPropertyName("deleted_discount")] ShopDiscountInfo? DeletedDiscount);

    /// <summary>
    /// Shop discount snapshot.
    /// </summary>
    /// <param name="Id">Discount identifier.</param>
    /// <param name="CreatedAt">Creation timestamp.</param>
    /// <param name="Code">Discount code.</param>
    /// <param name="AmountMode">Amount mode.</param>
    /// <param name="IsActive">Whether the discount is active.</param>
    /// <param name="LimitValidFrom">Whether the valid-from value is limiting.</param>
    /// <param name="ValidFrom">Lower validity bound.</param>
    /// <param name="LimitValidUntil">Whether the valid-until value is limiting.</param>
    /// <param name="ValidUntil">Upper validity bound.</param>
    /// <param name="LimitCount">Whether discount usage count is limited.</param>
    /// <param name="UsageCount">Usage count.</param>
    /// <param name="ArticleIds">Article identifiers.</param>
    /// <param name="CategoryIds">Category identifiers.</param>
    /// <param name="Amounts">Currency amounts.</param>
    public sealed record ShopDiscountInfo(
        [property: JsonPropertyName("id")] int Id,
        [property: JsonPropertyName("created_at")] DateTime CreatedAt,
        [property: JsonPropertyName("code")] string Code,
        [property: JsonPropertyName("amount_mode")] string AmountMode,
        [property: JsonPropertyName("is_active")] bool IsActive,
        [property: JsonPropertyName("limit_valid_from")] bool LimitValidFrom,
        [property: JsonPropertyName("valid_from")] DateTime ValidFrom,
        [property: JsonPropertyName("limit_valid_until")] bool LimitValidUntil,
        [property: JsonPropertyName("valid_until")] DateTime ValidUntil,
        [property: JsonPropertyName("limit_count")] bool LimitCount,
        [property: JsonPropertyName("usage_count")] int UsageCount,
        [property: JsonPropertyName("article_ids")] IReadOnlyList<int> ArticleIds,
        [property: JsonPropertyName("category_ids")] IReadOnlyList<int> CategoryIds,
        [property: JsonPropertyName("amounts")] IReadOnlyList<ShopDiscountAmountInfo> Amounts);

    /// <summary>
    /// Shop discount amount snapshot.
    /// </summary>
    /// <param name="CurrencyCode">ISO currency code.</param>
    /// <param name="Amount">Discount amount.</param>
    public sealed record ShopDiscountAmountInfo(
        [property: JsonPropertyName("currency_code")] string CurrencyCode,
        [property: JsonPropertyName("amount")] decimal Amount);
}
