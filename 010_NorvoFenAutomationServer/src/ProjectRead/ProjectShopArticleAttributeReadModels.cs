/*
 * Defines the JSON shapes for shop article attributes. One record describes an attribute's
 * position, type settings and per-language entries. The other describes the outcome of changing an
 * attribute and bundles metadata, mutation info, project, shop and attribute set with the
 * attribute itself. Both are positional records whose snake_case keys are pinned by
 * JsonPropertyName.
 */
namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Text, select and numeric settings sit side by side in one flat record, whatever Type holds.
/// NumericMinValue and NumericMaxValue are decimal, so range bounds keep exact values. Languages
/// stores the list reference it is given.
/// </summary>
public sealed record ShopArticleAttributeInfo(
    [property: System.Text.Json.Serialization.JsonPropertyName("id")] int Id,
    [property: System.Text.Json.Serialization.JsonPropertyName("attribute_set_id")] int AttributeSetId,
    [property: System.Text.Json.Serialization.JsonPropertyName("position")] int Position,
    [property: System.Text.Json.Serialization.JsonPropertyName("order_position")] int OrderPosition,
    [property: System.Text.Json.Serialization.JsonPropertyName("type")] string Type,
    [property: System.Text.Json.Serialization.JsonPropertyName("type_description")] string TypeDescription,
    [property: System.Text.Json.Serialization.JsonPropertyName("text_multi_line_row_count")] int TextMultiLineRowCount,
    [property: System.Text.Json.Serialization.JsonPropertyName("select_allow_own_values")] bool SelectAllowOwnValues,
    [property: System.Text.Json.Serialization.JsonPropertyName("select_show_empty")] bool SelectShowEmpty,
    [property: System.Text.Json.Serialization.JsonPropertyName("numeric_allow_float")] bool NumericAllowFloat,
    [property: System.Text.Json.Serialization.JsonPropertyName("numeric_min_value")] decimal NumericMinValue,
    [property: System.Text.Json.Serialization.JsonPropertyName("numeric_max_value")] decimal NumericMaxValue,
    [property: System.Text.Json.Serialization.JsonPropertyName("languages")] System.Collections.Generic.IReadOnlyList<ShopArticleAttributeLanguageInfo> Languages);

/// <summary>
/// Attribute and DeletedAttribute are declared nullable, so a result may carry either, both or
/// neither of them. Readers must check them for null, while the other five members are declared
/// non-nullable.
/// </summary>
public sealed record ShopArticleAttributeMutationResult(
    [property: System.Text.Json.Serialization.JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: System.Text.Json.Serialization.JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: System.Text.Json.Serialization.JsonPropertyName("project")] ProjectInfo Project,
    [property: System.Text.Json.Serialization.JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: System.Text.Json.Serialization.JsonPropertyName("attribute_set")] ShopArticleAttributeSetInfo AttributeSet,
    [property: System.Text.Json.Serialization.JsonPropertyName("attribute")] ShopArticleAttributeInfo? Attribute,
    [property: System.Text.Json.Serialization.JsonPropertyName("deleted_attribute")] ShopArticleAttributeInfo? DeletedAttribute);
