/*
 * Immutable record shapes return an article's field definitions, values and layout settings as
 * JSON, and each result bundles its project, page and article context with the payload.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The counts are separate constructor arguments, so nothing here ties them to the lengths of the
/// lists beside them; whoever builds the result supplies both.
/// </summary>
public sealed record ArticleValuesResult(
	[property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
	[property: JsonPropertyName("project")] ProjectInfo Project,
	[property: JsonPropertyName("page")] PageInfo Page,
	[property: JsonPropertyName("article")] ArticleInfo Article,
	[property: JsonPropertyName("field_definition_count")] int FieldDefinitionCount,
	[property: JsonPropertyName("field_definitions")] IReadOnlyList<ArticleFieldDefinitionInfo> FieldDefinitions,
	[property: JsonPropertyName("value_count")] int ValueCount,
	[property: JsonPropertyName("values")] IReadOnlyList<ArticleFieldValueInfo> Values
);

public sealed record ArticleLayoutSettingsResult(
	[property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
	[property: JsonPropertyName("project")] ProjectInfo Project,
	[property: JsonPropertyName("page")] PageInfo Page,
	[property: JsonPropertyName("article")] ArticleInfo Article,
	[property: JsonPropertyName("article_css")] ArticleCssInfo ArticleCss
);

/// <summary>
/// Without JsonPropertyName attributes, its JSON names come from the property names or the
/// serializer's naming policy, not from the snake_case literals used by the result records.
/// </summary>
public sealed record ArticleInfo(
	int Id,
	int PageId,
	int ContainerId,
	int ParagraphId,
	int ParagraphColumnId,
	string AreaName,
	int Position,
	string ObjectId,
	string Name,
	string StyleName,
	string EditorType,
	string ItemTemplateName,
	bool IsActive,
	bool AlwaysBuild
);

/// <summary>
/// Likewise unattributed, and each entry pairs one field name with its value as text.
/// </summary>
public sealed record ArticleFieldValueInfo(
	string Name,
	string Value
);
