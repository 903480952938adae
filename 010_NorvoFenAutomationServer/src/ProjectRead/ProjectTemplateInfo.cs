/*
 * Describes one project template as an immutable record whose properties serialize to JSON under
 * fixed snake_case names, with its tags nested as a list of tag records.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The serialized keys come from the JsonPropertyName attributes, so renaming a property leaves the
/// JSON unchanged, while editing an attribute string changes the key.
/// </summary>
public sealed record ProjectTemplateInfo(
    [property: JsonPropertyName("folder_name")]
    string FolderName,
    [property: JsonPropertyName("name")]
    string Name,
    [property: JsonPropertyName("path")]
    string Path,
    [property: JsonPropertyName("scope")]
    string Scope,
    [property: JsonPropertyName("url_part")]
    string UrlPart,
    [property: JsonPropertyName("version")]
    string Version,
    [property: JsonPropertyName("minimum_license")]
    string MinimumLicense,
    [property: JsonPropertyName("is_selectable")]
    bool IsSelectable,
    [property: JsonPropertyName("is_protected")]
    bool IsProtected,
    [property: JsonPropertyName("order_position")]
    int OrderPosition,
    [property: JsonPropertyName("running_index")]
    int RunningIndex,
    [property: JsonPropertyName("tags")]
    IReadOnlyList<ProjectTemplateTagInfo> Tags);
