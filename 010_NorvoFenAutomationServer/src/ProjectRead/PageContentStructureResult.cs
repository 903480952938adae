using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Returns a structured read result for a page's content hierarchy.
/// </summary>
/// <param name="Metadata">Tool metadata.</param>
/// <param name="Project">Target project.</param>
/// <param name="Page">Target page.</param>
/// <param name="ContainerCount">Container count.</param>
/// <param name="ParagraphCount">Paragraph count.</param>
/// <param name="ParagraphColumnCount">Paragraph column count.</param>
/// <param name="ArticleCount">Article count.</param>
/// <param name="Containers">Resolved container nodes.</param>
public sealed record PageContentStructureResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("page")] PageInfo Page,
    [property: JsonPropertyName("container_count")] int ContainerCount,
    [property: JsonPropertyName("paragraph_count")] int ParagraphCount,
    [property: JsonPropertyName("paragraph_column_count")] int ParagraphColumnCount,
    [property: JsonPropertyName("article_count")] int ArticleCount,
    [property: JsonPropertyName("containers")] IReadOnlyList<PageContentContainerNode> Containers);
