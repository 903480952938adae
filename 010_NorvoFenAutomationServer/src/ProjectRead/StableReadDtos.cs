/*
 * Immutable records, serialized with System.Text.Json, describe an article group and the outcome
 * of inserting one into a page area. ArticleGroupInfo holds the group's names, folder paths,
 * scope, licence and state flags, ordering, categories, allowed areas and attributes.
 * ArticleGroupInsertResult nests an ArticleGroupInfo beside tool metadata, mutation, project, page
 * and imported-content details.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// AttributeCount and Attributes are separate constructor arguments, and nothing here checks that
/// the count equals the list length.
/// </summary>
public sealed record ArticleGroupInfo(
	[property: JsonPropertyName("name")] string Name,
	[property: JsonPropertyName("ui_name")] string UiName,
	[property: JsonPropertyName("ui_name_intelligent")] string UiNameIntelligent,
	[property: JsonPropertyName("folder_name")] string FolderName,
	[property: JsonPropertyName("source_folder_path")] string SourceFolderPath,
	[property: JsonPropertyName("scope")] string Scope,
	[property: JsonPropertyName("required_feature")] string RequiredFeature,
	[property: JsonPropertyName("has_sufficient_license")] bool HasSufficientLicense,
	[property: JsonPropertyName("is_deprecated")] bool IsDeprecated,
	[property: JsonPropertyName("is_incomplete")] bool IsIncomplete,
	[property: JsonPropertyName("was_downloaded")] bool WasDownloaded,
	[property: JsonPropertyName("fast_inserts")] bool FastInserts,
	[property: JsonPropertyName("order_position")] int OrderPosition,
	[property: JsonPropertyName("root_category")] string RootCategory,
	[property: JsonPropertyName("child_category")] string ChildCategory,
	[property: JsonPropertyName("search_keywords")] string SearchKeywords,
	[property: JsonPropertyName("allowed_area_names")] IReadOnlyList<string> AllowedAreaNames,
	[property: JsonPropertyName("attribute_count")] int AttributeCount,
	[property: JsonPropertyName("attributes")] IReadOnlyList<AttributeInfo> Attributes);

/// <summary>
/// The property: target puts each JsonPropertyName on the generated property, so the JSON keys come
/// out as snake_case, such as "area_name" rather than "AreaName".
/// </summary>
public sealed record ArticleGroupInsertResult(
	[property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
	[property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
	[property: JsonPropertyName("project")] ProjectInfo Project,
	[property: JsonPropertyName("page")] PageInfo Page,
	[property: JsonPropertyName("area_name")] string AreaName,
	[property: JsonPropertyName("article_group")] ArticleGroupInfo ArticleGroup,
	[property: JsonPropertyName("imported")] ArticleGroupImportedContentInfo Imported);
