using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Represents one resolved container node.
/// </summary>
/// <param name="Container">Container metadata.</param>
/// <param name="Paragraphs">Resolved paragraph nodes.</param>
public sealed record PageContentContainerNode(
    [property: JsonPropertyName("container")] ContentContainerInfo Container,
    [property: JsonPropertyName("paragraphs")] IReadOnlyList<PageContentParagraphNode> Paragraphs);

/// <summary>
/// Represents one resolved paragraph node.
/// </summary>
/// <param name="Paragraph">Paragraph metadata.</param>
/// <param name="Columns">Resolved paragraph column nodes.</param>
public sealed record PageContentParagraphNode(
    [property: JsonPropertyName("paragraph")] ContentParagraphInfo Paragraph,
    [property: JsonPropertyName("columns")] IReadOnlyList<PageContentParagraphColumnNode> Columns);

/// <summary>
/// Represents one resolved paragraph-column node.
/// </summary>
/// <param name="Column">Paragraph-column metadata.</param>
/// <param name="Articles">Resolved articles.</param>
public sealed record PageContentParagraphColumnNode(
    [property: JsonPropertyName("column")] ContentParagraphColumnInfo Column,
    [property: JsonPropertyName("articles")] IReadOnlyList<ArticleInfo> Articles);
