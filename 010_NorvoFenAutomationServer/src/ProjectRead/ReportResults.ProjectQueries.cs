/*
 * Records describing the JSON results of project settings queries, settings changes and template
 * listings, built for System.Text.Json serialization. Each positional property carries a
 * JsonPropertyName attribute, so the snake_case key in the JSON is fixed by the attribute and not
 * by the C# name. ProjectSettingsInfo is nested unchanged inside both settings results, so a
 * change to it alters both payloads.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Read-only result for a settings query: response metadata, the project it concerns, and that
/// project's current settings.
/// </summary>
public sealed record ProjectSettingsResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")]
    ProjectInfo Project,
    [property: JsonPropertyName("settings")]
    ProjectSettingsInfo Settings);

/// <summary>
/// Same shape as the read result plus a "mutation" object describing the change, so clients can
/// parse either result with one settings model.
/// </summary>
public sealed record ProjectSettingsMutationResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")]
    AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")]
    ProjectInfo Project,
    [property: JsonPropertyName("settings")]
    ProjectSettingsInfo Settings);

/// <summary>
/// Address and option fields are nullable strings and may be absent, while the boolean flags are
/// non-nullable and always hold true or false.
/// </summary>
public sealed record ProjectSettingsInfo(
    [property: JsonPropertyName("www_address")]
    string? WwwAddress,
    [property: JsonPropertyName("beautified_www_address")]
    string? BeautifiedWwwAddress,
    [property: JsonPropertyName("sitemap_generation_option")]
    string? SitemapGenerationOption,
    [property: JsonPropertyName("rss_generation_option")]
    string? RssGenerationOption,
    [property: JsonPropertyName("generate_robots_txt")]
    bool GenerateRobotsTxt,
    [property: JsonPropertyName("norvofen_footer_link_visible")]
    bool NorvoFenFooterLinkVisible,
    [property: JsonPropertyName("cleanup_article_texts_html")]
    bool CleanupArticleTextsHtml,
    [property: JsonPropertyName("compress_css_files")]
    bool CompressCssFiles,
    [property: JsonPropertyName("compress_javascript_files")]
    bool CompressJavaScriptFiles,
    [property: JsonPropertyName("compress_css_inline")]
    bool CompressCssInline,
    [property: JsonPropertyName("compress_javascript_inline")]
    bool CompressJavaScriptInline,
    [property: JsonPropertyName("compress_html_files")]
    bool CompressHtmlFiles,
    [property: JsonPropertyName("written_text_file_encoding")]
    string? WrittenTextFileEncoding,
    [property: JsonPropertyName("write_text_files_with_bom_if_applicable")]
    bool WriteTextFilesWithBomIfApplicable,
    [property: JsonPropertyName("show_inherited_attributes")]
    bool ShowInheritedAttributes,
    [property: JsonPropertyName("allow_changing_of_layout")]
    bool AllowChangingOfLayout);

/// <summary>
/// Count is passed in separately and is not derived from Templates, so whoever builds this record
/// must keep the two consistent, for example three templates with count 3.
/// </summary>
public sealed record ProjectTemplatesListResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("count")]
    int Count,
    [property: JsonPropertyName("templates")]
    IReadOnlyList<ProjectTemplateInfo> Templates);
