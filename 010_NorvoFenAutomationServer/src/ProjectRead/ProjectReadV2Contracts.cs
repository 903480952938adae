using System.Collections.Generic;
using System.Text.Json.Serialization;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// A read-only plan step for a future project mutation.
/// </summary>
/// <param name="Order">The one-based execution order.</param>
/// <param name="Phase">The plan phase name.</param>
/// <param name="Tool">The MCP tool expected for this step.</param>
/// <param name="Description">A concise operator-readable description.</param>
/// <param name="MutatesProject">Whether the step writes to existing project data or files.</param>
/// <param name="MayTouchRemoteOrPublishTarget">Whether the step may contact a remote or configured publish target.</param>
/// <param name="RequiredConfirmations">Boolean tool arguments that must be true before the step can run.</param>
public sealed record AutomationMutationPlanStepInfo(
    [property: JsonPropertyName("order")] int Order,
    [property: JsonPropertyName("phase")] string Phase,
    [property: JsonPropertyName("tool")] string Tool,
    [property: JsonPropertyName("description")] string Description,
    [property: JsonPropertyName("mutates_project")] bool MutatesProject,
    [property: JsonPropertyName("may_touch_remote_or_publish_target")] bool MayTouchRemoteOrPublishTarget,
    [property: JsonPropertyName("required_confirmations")] IReadOnlyList<string> RequiredConfirmations);

/// <summary>
/// The result of diagnosing an automation error payload.
/// </summary>
/// <param name="Metadata">The read tool response metadata.</param>
/// <param name="Diagnosis">The diagnosis and suggested follow-up tools.</param>
public sealed record AutomationErrorDiagnosisResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("diagnosis")] AutomationErrorDiagnosisInfo Diagnosis);

/// <summary>
/// A classified automation error diagnosis.
/// </summary>
/// <param name="Tool">The tool associated with the diagnosed error, when known.</param>
/// <param name="Category">The stable error category.</param>
/// <param name="RetrySafety">Whether retrying after inspection is safe or unsafe.</param>
/// <param name="LikelyCause">The most likely cause based on observed signals.</param>
/// <param name="MatchedSignals">Payload fields or values that support the diagnosis.</param>
/// <param name="NextSteps">Read-only or operator-guided next actions.</param>
/// <param name="RelatedTools">Tools likely useful for the next diagnosis step.</param>
public sealed record AutomationErrorDiagnosisInfo(
    [property: JsonPropertyName("tool")] string? Tool,
    [property: JsonPropertyName("category")] string Category,
    [property: JsonPropertyName("retry_safety")] string RetrySafety,
    [property: JsonPropertyName("likely_cause")] string LikelyCause,
    [property: JsonPropertyName("matched_signals")] IReadOnlyList<string> MatchedSignals,
    [property: JsonPropertyName("next_steps")] IReadOnlyList<string> NextSteps,
    [property: JsonPropertyName("related_tools")] IReadOnlyList<string> RelatedTools);

/// <summary>
/// The result of creating a local project backup.
/// </summary>
/// <param name="Metadata">The mutation tool response metadata.</param>
/// <param name="Mutation">Explicit project-mutation metadata.</param>
/// <param name="Project">The project that was backed up.</param>
/// <param name="Backup">The created backup information.</param>
public sealed record ProjectBackupCreateResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("backup")] ProjectBackupInfo Backup);

/// <summary>
/// The result of restoring a project backup.
/// </summary>
/// <param name="Metadata">The mutation tool response metadata.</param>
/// <param name="Mutation">Explicit project-mutation metadata.</param>
/// <param name="Restore">The restore result information.</param>
public sealed record ProjectBackupRestoreResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("restore")] ProjectBackupRestoreInfo Restore);
