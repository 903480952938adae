/*
 * Immutable result records for automation tools that report on a project's URL-rewriting state and
 * on publish-server connection tests and folder browsing. Each property is serialized to JSON
 * under the snake_case name in its attribute, and each record nests the shared metadata and
 * project info.
 */
using System;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The before and after rewrite counts let a caller read the change directly: 10 before and 25
/// after is a difference of 15.
/// </summary>
public sealed record ProjectUrlRewritingInitialFillMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("url_rewriting")] ProjectUrlRewritingInfo UrlRewriting,
    [property: JsonPropertyName("processed_page_count")] int ProcessedPageCount,
    [property: JsonPropertyName("rewrite_record_count_before")] int RewriteRecordCountBefore,
    [property: JsonPropertyName("rewrite_record_count_after")] int RewriteRecordCountAfter);

/// <summary>
/// Both dates are non-nullable DateTime, so they are always serialized as a value.
/// </summary>
public sealed record ProjectUrlRewritingInfo(
    [property: JsonPropertyName("is_active")] bool IsActive,
    [property: JsonPropertyName("need_generate_url_rewrite")] bool NeedGenerateUrlRewrite,
    [property: JsonPropertyName("latest_build_date")] DateTime LatestBuildDate,
    [property: JsonPropertyName("last_change_date")] DateTime LastChangeDate,
    [property: JsonPropertyName("ever_created_rewrite_file")] bool EverCreatedRewriteFile,
    [property: JsonPropertyName("initial_rewrite_database_filled")] bool InitialRewriteDatabaseFilled);

/// <summary>
/// Server and Test are nullable, so either may serialize as JSON null alongside the Configured
/// flag.
/// </summary>
public sealed record PublishConnectionTestResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("configured")] bool Configured,
    [property: JsonPropertyName("server")] PublishServerInfo? Server,
    [property: JsonPropertyName("test")] PublishConnectionTestInfo? Test);

/// <summary>
/// Unlike Server, Browse is non-nullable.
/// </summary>
public sealed record PublishFolderBrowseResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("configured")] bool Configured,
    [property: JsonPropertyName("server")] PublishServerInfo? Server,
    [property: JsonPropertyName("browse")] PublishFolderBrowseInfo Browse);
