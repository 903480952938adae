namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Returns the project-level logo of a targeted project.
/// </summary>
/// <param name="Metadata">Standard public result metadata with a fixed project target.</param>
/// <param name="Project">Minimal identity of the targeted project.</param>
/// <param name="Logo">Effective project-level logo.</param>
public sealed record ProjectLogoResult(
    [property: System.Text.Json.Serialization.JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: System.Text.Json.Serialization.JsonPropertyName("project")] ProjectInfo Project,
    [property: System.Text.Json.Serialization.JsonPropertyName("logo")] ProjectLogoInfo Logo);

/// <summary>
/// Returns the project-level logo after one explicit matching-session import.
/// </summary>
/// <param name="Metadata">Standard public result metadata with a fixed project target.</param>
/// <param name="Mutation">Server-owned persistence metadata for the logo write itself.</param>
/// <param name="Project">Minimal identity of the targeted project.</param>
/// <param name="Import">Details about the reopened relocated project and cleanup.</param>
/// <param name="Logo">Effective project-level logo after the matching helper save and reopen.</param>
public sealed partial record ProjectLogoImportResult(
    [property: System.Text.Json.Serialization.JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: System.Text.Json.Serialization.JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: System.Text.Json.Serialization.JsonPropertyName("project")] ProjectInfo Project,
    [property: System.Text.Json.Serialization.JsonPropertyName("import")] ProjectLogoImportInfo Import,
    [property: System.Text.Json.Serialization.JsonPropertyName("logo")] ProjectLogoInfo Logo);

/// <summary>
/// Describes one project layout variant folder.
/// </summary>
/// <param name="FolderName">Canonical folder name below the project variant directory.</param>
/// <param name="Name">Visible variant name or TAG.</param>
/// <param name="Scope">Variant scope classification.</param>
/// <param name="Path">Compatibility local folder path or UNC/UUID folder identity.</param>
/// <param name="IsCurrent">Whether this variant is currently selected.</param>
/// <param name="IsAutomatic">Whether this variant is classified as automatic.</param>
/// <param name="IsProtected">Whether this variant is classified as protected.</param>
/// <param name="NameIsStandAlone">Whether the name is a TAG and displayed without a FOLDER prefix.</param>
/// <param name="OrderPosition">1-based variant position.</param>
public sealed record ProjectLayoutVariantInfo(
    [property: System.Text.Json.Serialization.JsonPropertyName("folder_name")] string FolderName,
    [property: System.Text.Json.Serialization.JsonPropertyName("name")] string Name,
    [property: System.Text.Json.Serialization.JsonPropertyName("scope")] string Scope,
    [property: System.Text.Json.Serialization.JsonPropertyName("path")] string Path,
    [property: System.Text.Json.Serialization.JsonPropertyName("is_current")] bool IsCurrent,
    [property: System.Text.Json.Serialization.JsonPropertyName("is_automatic")] bool IsAutomatic,
    [property: System.Text.Json.Serialization.JsonPropertyName("is_protected")] bool IsProtected,
    [property: System.Text.Json.Serialization.JsonPropertyName("name_is_stand_alone")] bool NameIsStandAlone,
    [property: System.Text.Json.Serialization.JsonPropertyName("order_position")] int OrderPosition);
