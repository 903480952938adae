/*
 * Declares immutable records that System.Text.Json serializes into snake_case JSON for a usage
 * guide. The top-level result bundles server identity, workflow text, recipes, tool guidance and
 * safety information, and a separate record describes a requirements check.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Top-level guide payload. Each list property is exposed read-only, and the "tools" and "safety"
/// entries serialize as nested objects.
/// </summary>
public sealed record UsageGuideResult(
    [property: JsonPropertyName("server")] string Server,
    [property: JsonPropertyName("mode")] string Mode,
    [property: JsonPropertyName("schema_version")] string SchemaVersion,
    [property: JsonPropertyName("usage_hint")] string UsageHint,
    [property: JsonPropertyName("general_workflow")] IReadOnlyList<string> GeneralWorkflow,
    [property: JsonPropertyName("workflow_recipes")] IReadOnlyList<AutomationWorkflowRecipe> WorkflowRecipes,
    [property: JsonPropertyName("tools")] IReadOnlyList<AutomationToolGuidance> Tools,
    [property: JsonPropertyName("best_practices")] IReadOnlyList<string> BestPractices,
    [property: JsonPropertyName("limitations")] IReadOnlyList<string> Limitations,
    [property: JsonPropertyName("safety")] AutomationSafetyInfo Safety);

/// <summary>
/// One named workflow recipe. RelatedTools holds plain strings rather than AutomationToolGuidance
/// objects.
/// </summary>
public sealed record AutomationWorkflowRecipe(
    [property: JsonPropertyName("id")] string Id,
    [property: JsonPropertyName("title")] string Title,
    [property: JsonPropertyName("goal")] string Goal,
    [property: JsonPropertyName("when_to_use")] IReadOnlyList<string> WhenToUse,
    [property: JsonPropertyName("steps")] IReadOnlyList<string> Steps,
    [property: JsonPropertyName("safety_notes")] IReadOnlyList<string> SafetyNotes,
    [property: JsonPropertyName("related_tools")] IReadOnlyList<string> RelatedTools);

/// <summary>
/// CheckedUtc is nullable, so it can be empty when no check time exists. Its name suggests UTC, but
/// the DateTime type does not enforce DateTimeKind.
/// </summary>
public sealed record PublishServerRequirementsCheckInfo(
    [property: JsonPropertyName("checked_utc")] DateTime? CheckedUtc,
    [property: JsonPropertyName("outcome")] string Outcome,
    [property: JsonPropertyName("origin")] string Origin,
    [property: JsonPropertyName("fingerprint")] string Fingerprint);
