/*
 * Describes the outcome of a mutation for JSON output; a result may carry optional refresh data
 * naming stale generated pages and the tools to run next.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Refresh defaults to null, so it can be left out.
/// </summary>
public sealed record AutomationMutationInfo(
    [property: JsonPropertyName("operation")] string Operation,
    [property: JsonPropertyName("changed")] bool Changed,
    [property: JsonPropertyName("changed_fields")] IReadOnlyList<string> ChangedFields,
    [property: JsonPropertyName("warnings")] IReadOnlyList<string> Warnings,
    [property: JsonPropertyName("refresh")] AutomationMutationRefreshInfo? Refresh = null);

/// <summary>
/// Wire names differ from property names: OutputStateChanged serializes as dirty_pages_marked and
/// AllPagesChanged as all_pages_marked.
/// </summary>
public sealed record AutomationMutationRefreshInfo(
    [property: JsonPropertyName("dirty_pages_marked")] bool OutputStateChanged,
    [property: JsonPropertyName("all_pages_marked")] bool AllPagesChanged,
    [property: JsonPropertyName("dirty_page_ids")] IReadOnlyList<int> DirtyPageIds,
    [property: JsonPropertyName("requires_build")] bool RequiresBuild,
    [property: JsonPropertyName("requires_preview_smoke")] bool RequiresPreviewSmoke,
    [property: JsonPropertyName("recommended_tools")] IReadOnlyList<string> RecommendedTools,
    [property: JsonPropertyName("usage_hint")] string UsageHint)
{
    /// <summary>
    /// The whole generated output is stale (the project's content was replaced): every page needs a
    /// build; the notes are added to the usage hint.
    /// </summary>
    public static AutomationMutationRefreshInfo GeneratedOutputRefresh(IReadOnlyList<string> notes, bool requiresPreviewSmoke)
    {
        // DirtyPageIds stays empty since every page is marked; requiresPreviewSmoke widens the
        // tool list from one entry to three, and each note is appended to the fixed lead sentence
        // with a space, so empty notes leave just that sentence.
        return new AutomationMutationRefreshInfo(
            OutputStateChanged: true,
            AllPagesChanged: true,
            [],
            RequiresBuild: true,
            requiresPreviewSmoke,
            requiresPreviewSmoke ? ["zp_build_website", "zp_preview_smoke", "zp_link_check"] : ["zp_build_website"],
            string.Join(" ", new[] { "Die generierte Ausgabe ist veraltet. Starte zp_build_website, um sie neu zu erzeugen." }.Concat(notes)));
    }
}
