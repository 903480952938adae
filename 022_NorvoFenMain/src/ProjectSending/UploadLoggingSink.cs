/*
 * Passes upload client log messages to LogAndTraceHelper, prefixing warnings with "Warnung: " and
 * errors with "Fehler: "; null info messages become empty.
 */
using QuickUploader.WebApiAccessor.Models;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.ProjectSending;

internal sealed class UploadLoggingSink : ISimpleLoggingSink
{
	public void LogInfo(string message)
	{
		LogAndTraceHelper.LogInfo(message ?? "");
	}


	public void LogWarn(string message)
	{
		LogAndTraceHelper.LogWarn("Warnung: " + message);
	}


	public void LogError(string message)
	{
		LogAndTraceHelper.LogError("Fehler: " + message);
	}
}
