/*
 * Implements the backend's simple logging sink by passing each info, warning and error message to
 * System.Diagnostics.Trace at the matching level.
 */
namespace NorvoFen.AutomationServer.ProjectRead;

using System.Diagnostics;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;

internal sealed class AutomationBackendLoggingSink : ISimpleLoggingSink
{
    public void LogInfo(string message)
    {
        Trace.TraceInformation(message);
    }

    public void LogWarn(string message)
    {
        Trace.TraceWarning(message);
    }

    public void LogError(string message)
    {
        Trace.TraceError(message);
    }
}
