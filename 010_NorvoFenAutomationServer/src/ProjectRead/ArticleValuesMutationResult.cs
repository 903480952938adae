using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Result of updating article field values.
/// </summary>
/// <param name="Metadata">(Required) Execution metadata for the mutation result.</param>
/// <param name="Mutation">(Required) Mutation summary describing the requested change.</param>
/// <param name="Project">(Required) Project containing the article whose field values were updated.</param>
/// <param name="Page">(Required) Page containing the article whose field values were updated.</param>
/// <param name="Article">(Required) Article whose field values were updated. Example: '101'.</param>
/// <param name="FieldDefinitionCount">(Required) Number of field definitions in the article project read model. Example: '3'.</param>
/// <param name="FieldDefinitions">(Required) Field definitions resolved for the article element type. Example: '[{ "name": "Title", "type": "Text" }]'.</param>
/// <param name="ValueCount">(Required) Number of updated article field values. Example: '2'.</param>
/// <param name="Values">(Required) Updated article field values. Example: '[{ "field_definition_id": 11, "value": "Updated title" }]'.</param>
public sealed record ArticleValuesMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("page")] PageInfo Page,
    [property: JsonPropertyName("article")] ArticleInfo Article,
    [property: JsonPropertyName("field_definition_count")] int FieldDefinitionCount,
    [property: JsonPropertyName("field_definitions")] IReadOnlyList<ArticleFieldDefinitionInfo> FieldDefinitions,
    [property: JsonPropertyName("value_count")] int ValueCount,
    [property: JsonPropertyName("values")] IReadOnlyList<ArticleFieldValueInfo> Values);
