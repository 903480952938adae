/*
 * An immutable record holding a mutation plan: a goal, requested and unknown tool names, a step
 * count, the steps and warnings, each under a fixed JSON name.
 */
using System.Collections.Generic;

using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// StepCount is stored separately from Steps, and nothing here keeps it equal to Steps.Count. Goal
/// is the only nullable member.
/// </summary>
public sealed record AutomationMutationPlanInfo(
    [property: JsonPropertyName("goal")] string? Goal,
    [property: JsonPropertyName("requested_tools")] IReadOnlyList<string> RequestedTools,
    [property: JsonPropertyName("unknown_tools")] IReadOnlyList<string> UnknownTools,
    [property: JsonPropertyName("step_count")] int StepCount,
    [property: JsonPropertyName("steps")] IReadOnlyList<AutomationMutationPlanStepInfo> Steps,
    [property: JsonPropertyName("warnings")] IReadOnlyList<string> Warnings);
