/*
 * Defines immutable positional records that carry the result of a project health check. Every
 * property is given a snake_case JSON name, so the serialized output has a fixed shape.
 * ProjectHealthCheckResult nests the summary, upgrade, publish, dependency, internal-state and
 * persisted-link sections beside flat lists of check items and warnings. ProjectHealthSummaryInfo
 * condenses the outcome into flags and counts.
 */
using System;
using System.Collections.Generic;
using ModelContextProtocol.Server;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBusinessLogic.Upgrading;
using Microsoft.Extensions.Logging;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The property: target attaches each JsonPropertyName to the record's generated property rather
/// than to the constructor parameter, which is where System.Text.Json reads names when serializing.
/// </summary>
public sealed record ProjectHealthCheckResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project_path")] string ProjectPath,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("summary")] ProjectHealthSummaryInfo Summary,
    [property: JsonPropertyName("upgrade")] ProjectUpgradeCheckInfo Upgrade,
    [property: JsonPropertyName("publish")] ProjectHealthPublishInfo Publish,
    [property: JsonPropertyName("dependencies")] ProjectHealthDependencyInfo Dependencies,
    [property: JsonPropertyName("internal_state")] ProjectHealthInternalStateInfo InternalState,
    [property: JsonPropertyName("persisted_link_check")] ProjectHealthPersistedLinkCheckInfo PersistedLinkCheck,
    [property: JsonPropertyName("checks")] IReadOnlyList<ProjectHealthCheckItemInfo> Checks,
    [property: JsonPropertyName("warnings")] IReadOnlyList<string> Warnings);

/// <summary>
/// The six bool? and int? members may be null, unlike Success, CanOpenProject and the three counts,
/// so consumers must handle null for those six.
/// </summary>
public sealed record ProjectHealthSummaryInfo(
    [property: JsonPropertyName("status")] string Status,
    [property: JsonPropertyName("success")] bool Success,
    [property: JsonPropertyName("can_open_project")] bool CanOpenProject,
    [property: JsonPropertyName("can_build")] bool? CanBuild,
    [property: JsonPropertyName("can_publish_after_build")] bool? CanPublishAfterBuild,
    [property: JsonPropertyName("needs_upgrade")] bool? NeedsUpgrade,
    [property: JsonPropertyName("needs_dependency_download")] bool? NeedsDependencyDownload,
    [property: JsonPropertyName("has_internal_pending_work")] bool? HasInternalPendingWork,
    [property: JsonPropertyName("persisted_link_issues")] int? PersistedLinkIssues,
    [property: JsonPropertyName("error_count")] int ErrorCount,
    [property: JsonPropertyName("warning_count")] int WarningCount,
    [property: JsonPropertyName("info_count")] int InfoCount,
    [property: JsonPropertyName("checked_utc")] DateTime CheckedUtc,
    [property: JsonPropertyName("recommended_next_steps")] IReadOnlyList<string> RecommendedNextSteps);
