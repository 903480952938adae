/*
 * Exports the Windows Application and System event logs into a target folder as .evtx files
 * through the native event log API, and yields the path of each export that succeeded. The two
 * exports are independent. A failure is logged with its Win32 error code and skipped, and the next
 * export still runs. As an iterator, the method does no work until it is enumerated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.Sys;
using ZetaShortPaths;

namespace NorvoFen.Main.Logging
{
	public static class EventViewerExporter
	{
		public static IEnumerable<String> ExportToFolder(DirectoryInfo tempFolderPath)
		{
			tempFolderPath.CheckCreate();

			{
				var applicationLogFilePath = tempFolderPath.CombineFile("eventlog-application.evtx");

				// A zero session handle targets the local computer, and the query "*" selects all
				// events. ChannelPath tells the API that "Application" names a channel rather than
				// a log file.
				var success = EvtExportLog(IntPtr.Zero, "Application", "*", applicationLogFilePath.FullName, EvtExportLogFlags.ChannelPath);

				if (success)
					yield return applicationLogFilePath.FullName;
				else
					LogAndTraceHelper.LogInfo($"Ignoriere Win32-LE „{Marshal.GetLastWin32Error()}“ beim Log-Export.");
			}

			{
				var systemLogFilePath = tempFolderPath.CombineFile("eventlog-system.evtx");

				var success = EvtExportLog(IntPtr.Zero, "System", "*", systemLogFilePath.FullName, EvtExportLogFlags.ChannelPath);

				if (success)
					yield return systemLogFilePath.FullName;
				else
					LogAndTraceHelper.LogInfo($"Ignoriere Win32-LE „{Marshal.GetLastWin32Error()}“ beim Log-Export.");
			}
		}

		/// <summary>
		/// SetLastError is required so that Marshal.GetLastWin32Error in the failure branches
		/// reports the error from this call.
		/// </summary>
		[DllImport("wevtapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern bool EvtExportLog(
			IntPtr sessionHandle,
			String path,
			String query,
			String targetPath,
			[MarshalAs(UnmanagedType.I4)] EvtExportLogFlags flags
		);

		[Flags]
		private enum EvtExportLogFlags : Int32
		{
			/// <summary>
			/// This value must match the native channel-path flag the API expects.
			/// </summary>
			ChannelPath = 0x1,
		}

	}
}
