/*
 * Holds the outcome of creating a project as one immutable record, serialized to JSON under
 * snake_case keys such as progress_messages.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Record equality compares all five properties, with the progress list compared by reference
/// rather than by its contents.
/// </summary>
public sealed record ProjectCreationResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")]
    AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")]
    ProjectInfo Project,
    [property: JsonPropertyName("template")]
    ProjectTemplateInfo Template,
    [property: JsonPropertyName("progress_messages")]
    IReadOnlyList<string> ProgressMessages);
