/*
 * Immutable records that describe a project's sitemap, RSS and robots.txt settings as JSON. Each
 * property's wire name is fixed by JsonPropertyName, so renaming a C# property does not change the
 * JSON. The read result and the mutation result carry the same project and sitemap_rss payload,
 * and the mutation result adds a mutation block.
 */
using System;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed record ProjectSitemapRssResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("sitemap_rss")] ProjectSitemapRssInfo SitemapRss);

/// <summary>
/// Same fields as ProjectSitemapRssResult plus a mutation entry between metadata and project;
/// System.Text.Json writes properties in declaration order.
/// </summary>
public sealed record ProjectSitemapRssMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("sitemap_rss")] ProjectSitemapRssInfo SitemapRss);

/// <summary>
/// Neither sitemap_rss result in this file includes this record.
/// </summary>
public sealed record ProjectRobotsTxtInfo(
    [property: JsonPropertyName("generate_robots_txt")] bool GenerateRobotsTxt,
    [property: JsonPropertyName("additional_lines")] string AdditionalLines,
    [property: JsonPropertyName("want_delete_robots_txt")] bool WantDeleteRobotsTxt,
    [property: JsonPropertyName("need_generate_robots_txt")] bool NeedGenerateRobotsTxt,
    [property: JsonPropertyName("latest_build_date")] DateTime LatestBuildDate);

public sealed record ProjectSitemapRssInfo(
    [property: JsonPropertyName("sitemap")] ProjectSitemapGenerationInfo Sitemap,
    [property: JsonPropertyName("rss")] ProjectRssGenerationInfo Rss);

/// <summary>
/// Matches ProjectRssGenerationInfo field for field except for the sitemap-specific delete and
/// generate names; System.Text.Json writes latest_build_date as an ISO 8601 string.
/// </summary>
public sealed record ProjectSitemapGenerationInfo(
    [property: JsonPropertyName("generation_option")] string GenerationOption,
    [property: JsonPropertyName("enabled")] bool Enabled,
    [property: JsonPropertyName("want_delete_sitemap")] bool WantDeleteSitemap,
    [property: JsonPropertyName("need_generate_sitemap")] bool NeedGenerateSitemap,
    [property: JsonPropertyName("latest_build_date")] DateTime LatestBuildDate);

public sealed record ProjectRssGenerationInfo(
    [property: JsonPropertyName("generation_option")] string GenerationOption,
    [property: JsonPropertyName("enabled")] bool Enabled,
    [property: JsonPropertyName("want_delete_rss")] bool WantDeleteRss,
    [property: JsonPropertyName("need_generate_rss")] bool NeedGenerateRss,
    [property: JsonPropertyName("latest_build_date")] DateTime LatestBuildDate);
