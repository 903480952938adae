/*
 * Reports a change to a project's URL rewriting, pairing the mutation details with the project and
 * its rewriting settings in one JSON-serialized record.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// It matches ProjectUrlRewritingResult except for the added mutation property.
/// </summary>
public sealed record ProjectUrlRewritingMutationResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")]
    AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")]
    ProjectInfo Project,
    [property: JsonPropertyName("url_rewriting")]
    ProjectUrlRewritingInfo UrlRewriting);
