/*
 * Immutable records describe an article widget model and the result of changing one, shaped for
 * JSON output through System.Text.Json, with each property given an explicit snake_case name. A
 * model record carries its fields, items, raw values and warnings, and the mutation result wraps
 * such a model with its project, page and article context.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The counts are ordinary constructor arguments, not computed from the lists, so whoever builds
/// the record supplies each count alongside its list.
/// </summary>
public sealed record ArticleWidgetModelInfo(
    [property: JsonPropertyName("model_kind")] string ModelKind,
    [property: JsonPropertyName("supported")] bool Supported,
    [property: JsonPropertyName("editor_type")] string EditorType,
    [property: JsonPropertyName("style_name")] string StyleName,
    [property: JsonPropertyName("article_name")] string ArticleName,
    [property: JsonPropertyName("field_count")] int FieldCount,
    [property: JsonPropertyName("fields")] IReadOnlyList<ArticleWidgetModelFieldInfo> Fields,
    [property: JsonPropertyName("item_count")] int ItemCount,
    [property: JsonPropertyName("items")] IReadOnlyList<ArticleWidgetModelItemInfo> Items,
    [property: JsonPropertyName("raw_value_count")] int RawValueCount,
    [property: JsonPropertyName("raw_values")] IReadOnlyList<ArticleFieldValueInfo> RawValues,
    [property: JsonPropertyName("warnings")] IReadOnlyList<string> Warnings);

/// <summary>
/// A field value travels as a string, with optional bool and int forms beside it; under default
/// serializer options, null members are written as JSON null.
/// </summary>
public sealed record ArticleWidgetModelFieldInfo(
    [property: JsonPropertyName("key")] string Key,
    [property: JsonPropertyName("field_name")] string FieldName,
    [property: JsonPropertyName("value")] string? Value,
    [property: JsonPropertyName("bool_value")] bool? BoolValue,
    [property: JsonPropertyName("int_value")] int? IntValue,
    [property: JsonPropertyName("value_kind")] string ValueKind,
    [property: JsonPropertyName("is_present")] bool IsPresent,
    [property: JsonPropertyName("source")] string Source,
    [property: JsonPropertyName("allowed_values")] IReadOnlyList<string>? AllowedValues);

/// <summary>
/// Gathers the metadata, mutation details, context and model into a single JSON object for one
/// response.
/// </summary>
public sealed record ArticleWidgetModelMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("page")] PageInfo Page,
    [property: JsonPropertyName("article")] ArticleInfo Article,
    [property: JsonPropertyName("model")] ArticleWidgetModelInfo Model);
