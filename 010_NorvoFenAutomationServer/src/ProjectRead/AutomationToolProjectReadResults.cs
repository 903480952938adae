/*
 * Defines immutable result records that System.Text.Json serializes for the project read tools on
 * output settings and robots.txt. Each positional property maps to a snake_case JSON key through
 * JsonPropertyName, so renaming a C# property leaves the wire format unchanged, while editing a
 * key string changes it. Read and mutation results reuse the same metadata, project and payload
 * types.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed record ProjectOutputSettingsResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,

    [property: JsonPropertyName("project")]
    ProjectInfo Project,

    [property: JsonPropertyName("output_settings")]
    ProjectOutputSettingsInfo OutputSettings
);

/// <summary>
/// Holds the same keys as the read result plus a mutation object, so clients can parse
/// output_settings identically after either call.
/// </summary>
public sealed record ProjectOutputSettingsMutationResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,

    [property: JsonPropertyName("mutation")]
    AutomationMutationInfo Mutation,

    [property: JsonPropertyName("project")]
    ProjectInfo Project,

    [property: JsonPropertyName("output_settings")]
    ProjectOutputSettingsInfo OutputSettings
);

/// <summary>
/// Paths are plain strings and existence is reported by separate booleans, so a folder path can
/// appear alongside a false exists flag.
/// </summary>
public sealed record ProjectOutputSettingsInfo(
    [property: JsonPropertyName("raw_output_base_folder")]
    string RawOutputBaseFolder,

    [property: JsonPropertyName("output_base_folder")]
    string OutputBaseFolder,

    [property: JsonPropertyName("output_base_folder_exists")]
    bool OutputBaseFolderExists,

    [property: JsonPropertyName("default_output_base_folder")]
    string DefaultOutputBaseFolder,

    [property: JsonPropertyName("uses_default_output_base_folder")]
    bool UsesDefaultOutputBaseFolder,

    [property: JsonPropertyName("preview_base_folder")]
    string PreviewBaseFolder,

    [property: JsonPropertyName("preview_base_folder_exists")]
    bool PreviewBaseFolderExists,

    [property: JsonPropertyName("local_preview_file_path")]
    string LocalPreviewFilePath
);

public sealed record ProjectRobotsTxtResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,

    [property: JsonPropertyName("project")]
    ProjectInfo Project,

    [property: JsonPropertyName("robots_txt")]
    ProjectRobotsTxtInfo RobotsTxt
);

/// <summary>
/// Reuses ProjectRobotsTxtInfo, giving read and mutation responses one robots_txt shape.
/// </summary>
public sealed record ProjectRobotsTxtMutationResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,

    [property: JsonPropertyName("mutation")]
    AutomationMutationInfo Mutation,

    [property: JsonPropertyName("project")]
    ProjectInfo Project,

    [property: JsonPropertyName("robots_txt")]
    ProjectRobotsTxtInfo RobotsTxt
);
