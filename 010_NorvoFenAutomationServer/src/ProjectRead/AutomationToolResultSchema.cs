/*
 * Immutable records that System.Text.Json writes out as snake_case tool results describing a
 * project's layouts and their variants. LayoutsListResult carries the whole layout list plus the
 * current selection, while ProjectLayoutMutationResult pairs mutation details with the layout
 * selection. Both reuse ProjectLayoutSelectionInfo and ProjectLayoutInfo, so a layout has one JSON
 * shape in both results.
 */
namespace NorvoFen.AutomationServer.ProjectRead;

using System.Collections.Generic;
using System.Text.Json.Serialization;

public sealed record LayoutsListResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("selection")] ProjectLayoutSelectionInfo Selection,
    [property: JsonPropertyName("layouts")] IReadOnlyList<ProjectLayoutInfo> Layouts);

public sealed record ProjectLayoutMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("layout")] ProjectLayoutSelectionInfo Layout);

/// <summary>
/// Folder names sit beside separate defined and resolved flags for layout and variant, so the JSON
/// can show a name that was set but did not resolve.
/// </summary>
public sealed record ProjectLayoutSelectionInfo(
    [property: JsonPropertyName("layout_folder_name")] string LayoutFolderName,
    [property: JsonPropertyName("variant_folder_name")] string VariantFolderName,
    [property: JsonPropertyName("layout_is_defined")] bool LayoutIsDefined,
    [property: JsonPropertyName("layout_resolved")] bool LayoutResolved,
    [property: JsonPropertyName("variant_is_defined")] bool VariantIsDefined,
    [property: JsonPropertyName("variant_resolved")] bool VariantResolved,
    [property: JsonPropertyName("available_variant_count")] int AvailableVariantCount,
    [property: JsonPropertyName("layout")] ProjectLayoutInfo Layout,
    [property: JsonPropertyName("variant")] ProjectLayoutVariantInfo Variant);

/// <summary>
/// Variants nests the same variant record type that the selection exposes as its variant property.
/// </summary>
public sealed record ProjectLayoutInfo(
    [property: JsonPropertyName("folder_name")] string FolderName,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("scope")] string Scope,
    [property: JsonPropertyName("path")] string Path,
    [property: JsonPropertyName("is_current")] bool IsCurrent,
    [property: JsonPropertyName("variants")] IReadOnlyList<ProjectLayoutVariantInfo> Variants);
