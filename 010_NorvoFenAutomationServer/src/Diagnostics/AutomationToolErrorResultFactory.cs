/*
 * Turns an exception thrown by a named tool into an error result for the protocol client. The
 * result points at a diagnosis tool and, for the three website build and publish tools, at their
 * background-job counterparts.
 */
using NorvoFen.BackendRuntime;
namespace NorvoFen.AutomationServer.Diagnostics;
internal static class AutomationToolErrorResultFactory {
  const int MaxErrorDetailLength = 12000;
  /// <summary>
  /// The error result of a tool that threw: the message, the exception type and its trimmed detail,
  /// the diagnosis tool to ask next and, for a long build/publish, the background job tools to retry with.
  /// </summary>
  public static ModelContextProtocol.Protocol.CallToolResult Create(string toolName, Exception exception) {
    // Detail holds the full exception text, including the stack trace and inner exceptions, capped
    // by Trim.
    var error = new Dictionary<string, object?> {
      ["tool"] = toolName,
      ["error_type"] = exception.GetType().Name,
      ["message"] = exception.Message,
      ["detail"] = Trim(exception.ToString(), MaxErrorDetailLength),
      ["diagnose_tool"] = "zp_error_diagnose"
    };
    var alternative = CreateBackgroundJobAlternative(toolName);
    if (alternative != null) {
      error["background_job_alternative"] = alternative;
    }
    // The fields are wrapped under a top-level error key and serialized once, so the text block
    // and the structured content stay identical.
    var json = System.Text.Json.JsonSerializer.SerializeToElement(new Dictionary<string, object?> { ["error"] = error });
    return new ModelContextProtocol.Protocol.CallToolResult {
      IsError = true,
      Content = [new ModelContextProtocol.Protocol.TextContentBlock { Text = json.GetRawText() }],
      StructuredContent = json
    };
  }
  static Dictionary<string, object?>? CreateBackgroundJobAlternative(string toolName) {
    var startTool = toolName switch {
      "zp_build_website" => "zp_build_website_start",
      "zp_publish_website" => "zp_publish_website_start",
      "zp_build_and_publish_website" => "zp_build_and_publish_website_start",
      _ => null
    };
    // Any other tool name gets no alternative, and Create then leaves the key out entirely.
    if (startTool == null) {
      return null;
    }
    return new Dictionary<string, object?> {
      ["start_tool"] = startTool,
      ["status_tool"] = "zp_automation_job_get",
      ["list_tool"] = "zp_automation_jobs_list",
      ["cancel_tool"] = "zp_automation_job_cancel",
      ["usage_hint"] = "Use the background job tool when retrying a long-running build/publish operation or when the MCP client may time out. A client timeout does not prove the underlying runtime operation stopped; check zp_automation_jobs_list or wait for project locks to clear before retrying."
    };
  }
  static string Trim(string value, int maxLength) {
    if (value.Length <= maxLength) {
      return value;
    }
    // Example: a 15000-character detail keeps its first 12000 characters, then a newline and the
    // truncation marker, so the result is slightly longer than the cap.
    return value[..maxLength] + Environment.NewLine + "... truncated ...";
  }
}
