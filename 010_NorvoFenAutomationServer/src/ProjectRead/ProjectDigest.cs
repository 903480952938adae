/*
 * Immutable records that System.Text.Json serializes with the snake_case names given in their
 * JsonPropertyName attributes. A ShopTextInfo nests lists of the two smaller records, and
 * ShopValidationResult wraps a list of issues with project and shop state.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead
{
    /// <summary>
    /// PersistedId is nullable, so the key can appear without one; LanguageCount is its own
    /// constructor value and is not computed from Languages.
    /// </summary>
    public sealed record ShopTextInfo(
        [property: JsonPropertyName("key")] string Key,
        [property: JsonPropertyName("persisted_id")] int? PersistedId,
        [property: JsonPropertyName("category")] string Category,
        [property: JsonPropertyName("description")] string Description,
        [property: JsonPropertyName("kind")] string Kind,
        [property: JsonPropertyName("language_count")] int LanguageCount,
        [property: JsonPropertyName("languages")] IReadOnlyList<ShopTextLanguageInfo> Languages,
        [property: JsonPropertyName("default_values")] IReadOnlyList<ShopTextDefaultValueInfo> DefaultValues);

    /// <summary>
    /// Value, DefaultValue, EffectiveValue and IsCustomized are each supplied by the caller; the
    /// record does not derive any of them from the others.
    /// </summary>
    public sealed record ShopTextLanguageInfo(
        [property: JsonPropertyName("language_code")] string LanguageCode,
        [property: JsonPropertyName("value")] string Value,
        [property: JsonPropertyName("default_value")] string DefaultValue,
        [property: JsonPropertyName("effective_value")] string EffectiveValue,
        [property: JsonPropertyName("is_customized")] bool IsCustomized);

    public sealed record ShopTextDefaultValueInfo(
        [property: JsonPropertyName("language_code")] string LanguageCode,
        [property: JsonPropertyName("value")] string Value);

    /// <summary>
    /// IssueCount, like Success, is set by the caller and is not checked against Issues.
    /// </summary>
    public sealed record ShopValidationResult(
        [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
        [property: JsonPropertyName("project")] ProjectInfo Project,
        [property: JsonPropertyName("shop")] ShopStateInfo Shop,
        [property: JsonPropertyName("quick_mode")] bool QuickMode,
        [property: JsonPropertyName("success")] bool Success,
        [property: JsonPropertyName("issue_count")] int IssueCount,
        [property: JsonPropertyName("issues")] IReadOnlyList<ShopValidationIssueInfo> Issues);

}
