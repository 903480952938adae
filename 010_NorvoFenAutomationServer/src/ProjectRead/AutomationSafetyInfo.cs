using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Serialisable representation of the safety metadata that accompanies
/// every Automation Server MCP tool response.  The fields carry the
/// read-only flag, whether a snapshot was used, the snapshot / licence
/// policy, and the mutation policy.
/// </summary>
public sealed record AutomationSafetyInfo(
    [property: JsonPropertyName("read_only")]        bool   ReadOnly,
    [property: JsonPropertyName("snapshot_used")]    bool   SnapshotUsed,
    [property: JsonPropertyName("snapshot_policy")]  string SnapshotPolicy,
    [property: JsonPropertyName("license_policy")]   string LicensePolicy,
    [property: JsonPropertyName("mutation_policy")]  string MutationPolicy);
