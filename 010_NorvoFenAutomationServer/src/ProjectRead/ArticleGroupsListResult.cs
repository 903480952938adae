/*
 * Defines the JSON shape of an article-group listing answer: result metadata, project and page
 * details, the area name, a count, and the groups, each under a fixed snake_case property name.
 */
using System.Text.Json.Serialization;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed record ArticleGroupsListResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("page")] PageInfo Page,
    [property: JsonPropertyName("area_name")] string AreaName,
    [property: JsonPropertyName("count")] int Count,
    [property: JsonPropertyName("article_groups")] IReadOnlyList<ArticleGroupInfo> ArticleGroups);
