using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Result for listing saved article page styles (item templates) available on disk for a project configuration.
/// </summary>
public sealed record ArticleStyleItemTemplateInfo(
    [property: JsonPropertyName("ui_name")] string UiName,
    [property: JsonPropertyName("file_name_no_ext")] string FileNameNoExt,
    [property: JsonPropertyName("required_page_file_type")] string RequiredPageFileType,
    [property: JsonPropertyName("read_from_file_path")] string ReadFromFilePath);

/// <summary>
/// Result of a text-only article mutation command.
/// Contains the refreshed project/page/article context plus the typed field-definition list and typed value list.
/// </summary>
public sealed record ArticleTextMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("page")] PageInfo Page,
    [property: JsonPropertyName("article")] ArticleInfo Article,
    [property: JsonPropertyName("resolved_field_count")] int ResolvedFieldCount,
    [property: JsonPropertyName("resolved_fields")] IReadOnlyList<ArticleTextResolvedFieldInfo> ResolvedFields,
    [property: JsonPropertyName("field_definition_count")] int FieldDefinitionCount,
    [property: JsonPropertyName("field_definitions")] IReadOnlyList<ArticleFieldDefinitionInfo> FieldDefinitions,
    [property: JsonPropertyName("value_count")] int ValueCount,
    [property: JsonPropertyName("values")] IReadOnlyList<ArticleFieldValueInfo> Values);

/// <summary>
/// One effective article text field resolved for a text-role article slot.
/// <para>
/// This is a more operator-friendly summary than the raw <see cref="ArticleFieldValueInfo"/> row.
/// It shows the slot name (<c>Main</c> or <c>Secondary</c>), the effective editable field name,
/// the previous value before the mutation, the new value after the mutation, and whether the value changed.
/// </para>
/// </summary>
public sealed record ArticleTextResolvedFieldInfo(
    [property: JsonPropertyName("slot")] string Slot,
    [property: JsonPropertyName("field_name")] string FieldName,
    [property: JsonPropertyName("old_value")] string OldValue,
    [property: JsonPropertyName("new_value")] string NewValue,
    [property: JsonPropertyName("changed")] bool Changed,
    [property: JsonPropertyName("resolution_hint")] string ResolutionHint);

/// <summary>
/// Result of the read-only effective article-widget inspection command.
/// <para>
/// Shape is <c>project + page + article + grouped model</c> rather than nesting project/page inside
/// the inspection payload itself. That keeps the inspection consistent with other metadata-rich commands,
/// where snapshot identity always lives at the top level and model-specific payload stays grouped underneath.
/// </para>
/// </summary>
public sealed record ArticleWidgetModelResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("page")] PageInfo Page,
    [property: JsonPropertyName("article")] ArticleInfo Article,
    [property: JsonPropertyName("model")] ArticleWidgetModelInfo Model);
