/*
 * Defines the JSON shape for listing an article's options, in the same layout as the image list
 * result: metadata, project, shop and article context, a count, and the option entries, each under
 * a fixed snake_case name.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed record ShopArticleOptionsListResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("article")] ShopArticleInfo Article,
    [property: JsonPropertyName("count")] int Count,
    [property: JsonPropertyName("options")] IReadOnlyList<ShopArticleOptionInfo> Options);
