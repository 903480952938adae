/*
 * Immutable records report a project upgrade run, and System.Text.Json writes them with snake_case
 * keys. ProjectUpgradePerformInfo holds the run's flags, paths and texts, and nests lists of
 * ProjectUpgradeMessageInfo and ProjectUpgradeExceptionInfo entries along with an external process
 * record.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The property: target puts each JsonPropertyName on the generated property rather than on the
/// constructor parameter, so the keys take effect when the record is serialized. Exceptions and
/// IgnoredValidationExceptions hold the same element type.
/// </summary>
public sealed record ProjectUpgradePerformInfo(
    [property: JsonPropertyName("performed")] bool Performed,
    [property: JsonPropertyName("succeeded")] bool Succeeded,
    [property: JsonPropertyName("converter_kind")] string ConverterKind,
    [property: JsonPropertyName("force")] bool Force,
    [property: JsonPropertyName("force_real_web_project_base_folder")] bool ForceRealWebProjectBaseFolder,
    [property: JsonPropertyName("keep_temporary_project_on_error")] bool KeepTemporaryProjectOnError,
    [property: JsonPropertyName("ignore_validation_errors")] bool IgnoreValidationErrors,
    [property: JsonPropertyName("project_base_path")] string ProjectBasePath,
    [property: JsonPropertyName("original_source_project_base_path")] string OriginalSourceProjectBasePath,
    [property: JsonPropertyName("rebuild_suggestion")] string RebuildSuggestion,
    [property: JsonPropertyName("cancelled")] bool Cancelled,
    [property: JsonPropertyName("temporary_project_on_error_folder_path")] string TemporaryProjectOnErrorFolderPath,
    [property: JsonPropertyName("additional_files_to_send_during_project_reporting")] IReadOnlyList<string> AdditionalFilesToSendDuringProjectReporting,
    [property: JsonPropertyName("end_user_infos")] string EndUserInfos,
    [property: JsonPropertyName("messages")] IReadOnlyList<ProjectUpgradeMessageInfo> Messages,
    [property: JsonPropertyName("exceptions")] IReadOnlyList<ProjectUpgradeExceptionInfo> Exceptions,
    [property: JsonPropertyName("ignored_validation_exceptions")] IReadOnlyList<ProjectUpgradeExceptionInfo> IgnoredValidationExceptions,
    [property: JsonPropertyName("external_process")] ProjectUpgradeExternalProcessInfo ExternalProcess);

/// <summary>
/// Type is free text, and the two exception fields are plain strings beside it, so a message can
/// carry exception data without holding an exception object.
/// </summary>
public sealed record ProjectUpgradeMessageInfo(
    [property: JsonPropertyName("type")] string Type,
    [property: JsonPropertyName("text")] string Text,
    [property: JsonPropertyName("exception_type")] string ExceptionType,
    [property: JsonPropertyName("exception_message")] string ExceptionMessage);

/// <summary>
/// Keeps an exception as three strings so it can be written to JSON without serializing the
/// exception itself.
/// </summary>
public sealed record ProjectUpgradeExceptionInfo(
    [property: JsonPropertyName("type")] string Type,
    [property: JsonPropertyName("message")] string Message,
    [property: JsonPropertyName("detail")] string Detail);
