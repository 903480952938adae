/*
 * Defines immutable positional records that carry a project's dependency status check, its repair
 * operations, its layout folders and its widget folders. System.Text.Json serializes each property
 * under the snake_case name given in its attribute. Renaming a C# property therefore leaves the
 * JSON key unchanged, while editing an attribute changes the wire format. The records hold data
 * only and contain no logic.
 */
namespace NorvoFen.AutomationServer.ProjectRead;

using System;
using System.Text.Json.Serialization;

/// <summary>
/// Nothing here ties the two widget counts, Truncated and MaxWidgets together. Whatever fills this
/// record must keep them consistent, and CheckedUtc is stored as given, with no conversion to UTC.
/// </summary>
public sealed record ProjectDependencyStatusSummaryInfo(
    [property: JsonPropertyName("needs_dependency_download")]
    bool NeedsDependencyDownload,

    [property: JsonPropertyName("current_layout_incomplete")]
    bool CurrentLayoutIncomplete,

    [property: JsonPropertyName("shared_layout_incomplete")]
    bool SharedLayoutIncomplete,

    [property: JsonPropertyName("incomplete_widget_count")]
    int IncompleteWidgetCount,

    [property: JsonPropertyName("incomplete_widgets_returned")]
    int IncompleteWidgetsReturned,

    [property: JsonPropertyName("truncated")]
    bool Truncated,

    [property: JsonPropertyName("max_widgets")]
    int MaxWidgets,

    [property: JsonPropertyName("checked_utc")]
    DateTime CheckedUtc);

/// <summary>
/// Scope and Message are unvalidated strings. Attempted, Changed and Success are independent flags
/// that this record does not reconcile.
/// </summary>
public sealed record ProjectDependencyRepairOperationInfo(
    [property: JsonPropertyName("scope")]
    string Scope,

    [property: JsonPropertyName("folder_name")]
    string FolderName,

    [property: JsonPropertyName("attempted")]
    bool Attempted,

    [property: JsonPropertyName("changed")]
    bool Changed,

    [property: JsonPropertyName("success")]
    bool Success,

    [property: JsonPropertyName("message")]
    string Message);

/// <summary>
/// Exists and IsIncomplete are stored side by side without any check between them. Version and
/// ReadWarning are plain strings whose contents depend entirely on the producer.
/// </summary>
public sealed record ProjectDependencyLayoutInfo(
    [property: JsonPropertyName("role")]
    string Role,

    [property: JsonPropertyName("folder_name")]
    string FolderName,

    [property: JsonPropertyName("folder_path")]
    string FolderPath,

    [property: JsonPropertyName("exists")]
    bool Exists,

    [property: JsonPropertyName("is_incomplete")]
    bool IsIncomplete,

    [property: JsonPropertyName("version")]
    string Version,

    [property: JsonPropertyName("read_warning")]
    string ReadWarning);

/// <summary>
/// IsIncomplete is stored, not derived from FileCount or HasWidgetJson, so the producer decides how
/// these values relate.
/// </summary>
public sealed record ProjectDependencyWidgetInfo(
    [property: JsonPropertyName("folder_name")]
    string FolderName,

    [property: JsonPropertyName("folder_path")]
    string FolderPath,

    [property: JsonPropertyName("file_count")]
    int FileCount,

    [property: JsonPropertyName("has_widget_json")]
    bool HasWidgetJson,

    [property: JsonPropertyName("is_incomplete")]
    bool IsIncomplete);
