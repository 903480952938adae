/*
 * Records that describe a page's extra menu in JSON for automation tool results: a read result, a
 * mutation result, the shape of each menu item, and the input shape for one item. Every property
 * is given an explicit snake_case JSON name, so renaming a C# property leaves the wire format
 * unchanged.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Read result. ConfiguredItemCount is its own value beside Items, and nothing here ties the two
/// together.
/// </summary>
public sealed record ExtraMenuResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("page")] PageInfo Page,
    [property: JsonPropertyName("want_extra_menu")] bool WantExtraMenu,
    [property: JsonPropertyName("want_language_menu")] bool WantLanguageMenu,
    [property: JsonPropertyName("can_language_menu")] bool CanLanguageMenu,
    [property: JsonPropertyName("configured_item_count")] int ConfiguredItemCount,
    [property: JsonPropertyName("items")] IReadOnlyList<ExtraMenuItemInfo> Items);

/// <summary>
/// Same fields as ExtraMenuResult plus Mutation. The two records share no base type, so a field
/// added to one must be added to the other by hand.
/// </summary>
public sealed record ExtraMenuMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("page")] PageInfo Page,
    [property: JsonPropertyName("want_extra_menu")] bool WantExtraMenu,
    [property: JsonPropertyName("want_language_menu")] bool WantLanguageMenu,
    [property: JsonPropertyName("can_language_menu")] bool CanLanguageMenu,
    [property: JsonPropertyName("configured_item_count")] int ConfiguredItemCount,
    [property: JsonPropertyName("items")] IReadOnlyList<ExtraMenuItemInfo> Items);

public sealed record ExtraMenuItemInfo(
    [property: JsonPropertyName("position")] int Position,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("url")] string Url,
    [property: JsonPropertyName("target")] string Target,
    [property: JsonPropertyName("no_follow")] bool NoFollow,
    [property: JsonPropertyName("is_configured")] bool IsConfigured);

/// <summary>
/// Only Name is non-nullable. Url, Target and NoFollow may be null, so a caller can leave them out.
/// </summary>
public sealed record ExtraMenuItemInput(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("url")] string? Url,
    [property: JsonPropertyName("target")] string? Target,
    [property: JsonPropertyName("no_follow")] bool? NoFollow);
