/*
 * Exposes a start timestamp, taken when the type is first initialized, and the set of registered
 * tool names, found once by reflection so diagnostics can report and check them.
 */
using System.Reflection;
using ModelContextProtocol.Server;
namespace NorvoFen.AutomationServer.Diagnostics;
internal static class AutomationServerRuntimeInfo {
  public const string SchemaVersion = "2026-05-09-diagnostics-v1";
  public static readonly DateTime StartedUtc = DateTime.UtcNow;
  public static int ToolCount => ToolNames.Count;
  /// <summary>
  /// Built during type initialization from the public static methods that carry the tool attribute
  /// with a non-blank name, sorted ordinally, which makes HasTool case-sensitive.
  /// </summary>
  public static IReadOnlyList<string> ToolNames { get; } = typeof(NorvoFen.AutomationServer.Mcp.NorvoFenProjectTools)
    .GetMethods(BindingFlags.Public | BindingFlags.Static)
    .Where(method => method.GetCustomAttribute<McpServerToolAttribute>(false) != null)
    .Select(method => method.GetCustomAttribute<McpServerToolAttribute>(false)?.Name)
    .Where(static name => !string.IsNullOrWhiteSpace(name))
    .Cast<string>()
    .OrderBy(static name => name, StringComparer.Ordinal)
    .ToArray();
  public static bool HasTool(string toolName) => ToolNames.Contains(toolName, StringComparer.Ordinal);
}
