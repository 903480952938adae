using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Result of updating article layout settings.
/// </summary>
/// <param name="Metadata">(Required) Execution metadata for the mutation result.</param>
/// <param name="Mutation">(Required) Mutation summary describing the requested change.</param>
/// <param name="Project">(Required) Project containing the updated article.</param>
/// <param name="Page">(Required) Page containing the updated article.</param>
/// <param name="Article">(Required) Updated article. Example: '101'.</param>
/// <param name="ArticleCss">(Required) Article-level CSS settings. Example: '{ "artikel_class": "article", "artikel_style": "padding: 12px;" }'.</param>
public sealed record ArticleLayoutSettingsMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("page")] PageInfo Page,
    [property: JsonPropertyName("article")] ArticleInfo Article,
    [property: JsonPropertyName("article_css")] ArticleCssInfo ArticleCss);
