/*
 * Positional record describing an external process run for a project upgrade, serialized under
 * snake_case JSON names.
 */
namespace NorvoFen.AutomationServer.ProjectRead;

using System.Text.Json.Serialization;

/// <summary>
/// ExitCode is nullable, so a result can carry no exit code.
/// </summary>
public sealed record ProjectUpgradeExternalProcessInfo(
    [property: JsonPropertyName("remarks")] string Remarks,
    [property: JsonPropertyName("path")] string Path,
    [property: JsonPropertyName("arguments")] string Arguments,
    [property: JsonPropertyName("working_directory")] string WorkingDirectory,
    [property: JsonPropertyName("exit_code")] int? ExitCode);
