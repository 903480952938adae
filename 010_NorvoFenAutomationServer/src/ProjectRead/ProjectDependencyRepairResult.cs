namespace NorvoFen.AutomationServer.ProjectRead;

using System.Text.Json.Serialization;

/// <summary>
/// Outcome of a dependency repair. Each summary and layout appears twice, before and after, so a
/// client can compare the state on either side of the listed operations.
/// </summary>
public sealed partial record ProjectDependencyRepairResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("before_summary")] ProjectDependencyStatusSummaryInfo BeforeSummary,
    [property: JsonPropertyName("after_summary")] ProjectDependencyStatusSummaryInfo AfterSummary,
    [property: JsonPropertyName("before_current_layout")]
    ProjectDependencyLayoutInfo BeforeCurrentLayout,
    [property: JsonPropertyName("after_current_layout")]
    ProjectDependencyLayoutInfo AfterCurrentLayout,
    [property: JsonPropertyName("before_shared_layout")] ProjectDependencyLayoutInfo BeforeSharedLayout,
    [property: JsonPropertyName("after_shared_layout")] ProjectDependencyLayoutInfo AfterSharedLayout,
    [property: JsonPropertyName("operations")] IReadOnlyList<ProjectDependencyRepairOperationInfo> Operations,
    [property: JsonPropertyName("rebuild_recommended")] bool RebuildRecommended);
