/*
 * Defines immutable data shapes for a project's article styles and their field definitions. Each
 * style carries its field definitions, item templates and guidance lists as nested read-only
 * lists.
 */
namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Positional record with no JSON attributes, so its serialized member names follow the property
/// names and any naming policy set in the serializer options. Record equality compares these eleven
/// values one by one.
/// </summary>
public sealed record ArticleFieldDefinitionInfo(
    string Name,
    string Label,
    string DisplayName,
    string Type,
    string JsonType,
    bool IsRequired,
    bool IsHtmlFieldType,
    bool IsForGuiOnly,
    bool IncludeInSearchIndex,
    string PlaceholderText,
    string ListValues);

/// <summary>
/// The property target on each attribute puts the snake_case name on the generated property, which
/// System.Text.Json uses when reading and writing. FieldDefinitionCount is a separate value that
/// the record does not derive from FieldDefinitions. Record equality compares the list members by
/// reference, so two styles whose lists hold the same contents in different list instances are not
/// equal.
/// </summary>
public sealed record ArticleStyleInfo(
    [property: System.Text.Json.Serialization.JsonPropertyName("name")]
    string Name,
    [property: System.Text.Json.Serialization.JsonPropertyName("ui_name")]
    string UiName,
    [property: System.Text.Json.Serialization.JsonPropertyName("ui_name_intelligent")]
    string UiNameIntelligent,
    [property: System.Text.Json.Serialization.JsonPropertyName("editor_type")]
    string EditorType,
    [property: System.Text.Json.Serialization.JsonPropertyName("root_category")]
    string RootCategory,
    [property: System.Text.Json.Serialization.JsonPropertyName("child_category")]
    string ChildCategory,
    [property: System.Text.Json.Serialization.JsonPropertyName("is_deprecated")]
    bool IsDeprecated,
    [property: System.Text.Json.Serialization.JsonPropertyName("include_in_search_index")]
    bool IncludeInSearchIndex,
    [property: System.Text.Json.Serialization.JsonPropertyName("include_in_rss_feed")]
    bool IncludeInRssFeed,
    [property: System.Text.Json.Serialization.JsonPropertyName("always_build_page")]
    bool AlwaysBuildPage,
    [property: System.Text.Json.Serialization.JsonPropertyName("can_entail")]
    bool CanEntail,
    [property: System.Text.Json.Serialization.JsonPropertyName("allowed_area_names")]
    IReadOnlyList<string> AllowedAreaNames,
    [property: System.Text.Json.Serialization.JsonPropertyName("default_item_template_name")]
    string DefaultItemTemplateName,
    [property: System.Text.Json.Serialization.JsonPropertyName("item_templates")]
    IReadOnlyList<ArticleStyleItemTemplateInfo> ItemTemplates,
    [property: System.Text.Json.Serialization.JsonPropertyName("semantic_model_kind")]
    string SemanticModelKind,
    [property: System.Text.Json.Serialization.JsonPropertyName("semantic_guidance")]
    IReadOnlyList<string> SemanticGuidance,
    [property: System.Text.Json.Serialization.JsonPropertyName("recommended_tools")]
    IReadOnlyList<string> RecommendedTools,
    [property: System.Text.Json.Serialization.JsonPropertyName("field_definition_count")]
    int FieldDefinitionCount,
    [property: System.Text.Json.Serialization.JsonPropertyName("field_definitions")]
    IReadOnlyList<ArticleFieldDefinitionInfo> FieldDefinitions);
