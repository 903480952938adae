/*
 * Describes one database maintenance run as an immutable record that can be serialized to JSON. It
 * holds the operation name, UTC start and finish times, database state snapshots from before and
 * after, flags for whether the run happened and how backups were handled, and a message.
 */
namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Each positional parameter becomes an init-only property, and its JsonPropertyName fixes the
/// snake_case JSON key, so renaming a C# parameter does not change the serialized output.
/// </summary>
public sealed record ProjectDatabaseMaintenanceInfo(
    [property: System.Text.Json.Serialization.JsonPropertyName("operation")] string Operation,
    [property: System.Text.Json.Serialization.JsonPropertyName("started_utc")] System.DateTime StartedUtc,
    [property: System.Text.Json.Serialization.JsonPropertyName("finished_utc")] System.DateTime FinishedUtc,
    [property: System.Text.Json.Serialization.JsonPropertyName("before")] ProjectDatabaseStateInfo Before,
    [property: System.Text.Json.Serialization.JsonPropertyName("after")] ProjectDatabaseStateInfo After,
    [property: System.Text.Json.Serialization.JsonPropertyName("performed")] bool Performed,
    [property: System.Text.Json.Serialization.JsonPropertyName("backup_required")] bool BackupRequired,
    [property: System.Text.Json.Serialization.JsonPropertyName("backup_created")] bool BackupCreated,
    [property: System.Text.Json.Serialization.JsonPropertyName("explicit_backup_waiver")] bool ExplicitBackupWaiver,
    [property: System.Text.Json.Serialization.JsonPropertyName("message")] string Message);
