/*
 * Defines immutable records that carry read-only project data for JSON output with
 * System.Text.Json. ProjectLayoutResult nests metadata, a ProjectInfo and a layout selection, and
 * ProjectInfo in turn embeds an instructions summary.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// These properties have no JsonPropertyName attributes, so their JSON keys follow the serializer
/// options' naming policy, unlike the fixed snake_case keys of the other records.
/// </summary>
public sealed record ProjectInfo(
    string ProjectPath,
    string ProjectName,
    string WwwAddress,
    string DatabaseType,
    int PageCount,
    int ProjectFolderCount,
    int ArticleCount,
    int ImageAssetCount,
    int FileAssetCount,
    ProjectAgentInstructionsSummary AgentInstructions);

/// <summary>
/// The attributes fix the snake_case keys, so changing the serializer's naming policy does not
/// rename them.
/// </summary>
public sealed record ProjectAgentInstructionsSummary(
    [property: JsonPropertyName("found")] bool Found,
    [property: JsonPropertyName("count")] int Count,
    [property: JsonPropertyName("paths")] IReadOnlyList<string> Paths,
    [property: JsonPropertyName("recommended_tool")] string RecommendedTool,
    [property: JsonPropertyName("usage_hint")] string UsageHint);

/// <summary>
/// As a positional record, equality compares all seven values, including the whole Content string.
/// </summary>
public sealed record ProjectAgentInstructionsFileInfo(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("path")] string Path,
    [property: JsonPropertyName("relative_path")] string RelativePath,
    [property: JsonPropertyName("last_write_time_utc")] DateTime LastWriteTimeUtc,
    [property: JsonPropertyName("size_bytes")] long SizeBytes,
    [property: JsonPropertyName("content")] string Content,
    [property: JsonPropertyName("truncated")] bool Truncated);

/// <summary>
/// Serializes as an object with metadata, project and layout keys.
/// </summary>
public sealed record ProjectLayoutResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("layout")] ProjectLayoutSelectionInfo Layout);
