/*
 * Declares three immutable result records for branch content packages, serialized to JSON under
 * the snake_case names given by JsonPropertyName. Each one carries the tool result metadata and
 * the package info. The export and import results also carry mutation info and project data.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Holds only metadata and package info, with no mutation or project fields.
/// </summary>
public sealed record BranchContentPackageInspectResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("package")] BranchContentPackageInfo Package);

/// <summary>
/// Adds mutation, project and export details next to the package it describes.
/// </summary>
public sealed record BranchContentExportCreateResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("export")] BranchContentExportInfo Export,
    [property: JsonPropertyName("package")] BranchContentPackageInfo Package);

/// <summary>
/// Carries two ProjectInfo values, one serialized as before_project and one as project, beside the
/// import details.
/// </summary>
public sealed record BranchContentImportMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("package")] BranchContentPackageInfo Package,
    [property: JsonPropertyName("before_project")] ProjectInfo BeforeProject,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("import")] BranchContentImportInfo Import);
