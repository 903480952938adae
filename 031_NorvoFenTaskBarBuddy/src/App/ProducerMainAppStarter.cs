/*
 * Brings forward the producer.exe that sits beside the running executable, matching running
 * processes by their full path. A match is brought to the front and reached over IPC, on a port
 * read from a marker file in the misc settings folder. With no match, or no readable port, a new
 * process is started instead. The project variant also asks each candidate for its loaded project
 * folder. It forwards a command and parameters either as command-line arguments to a new process
 * or as a query string over IPC.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeTaskBarBuddy;
using ZetaShortPaths;

namespace NorvoFen.TaskBarBuddy.App
{
	internal static class ProducerMainAppStarter
	{
		public static void OpenExistingOrNewNorvoFenInstance()
		{
			var programFileName = "producer.exe";
			FileInfo localProgramFileInfo = new FileInfo(Process.GetCurrentProcess().MainModule?.FileName ?? String.Empty);
			// The expected path is the sibling of this executable, so only producer instances in
			// the same folder count as matches.
			FileInfo producerProdLocationFileInfo = localProgramFileInfo.Directory.CombineFile(programFileName);
			LogAndTraceHelper.LogInfo($"Starting to check for running ZP processes at location „{producerProdLocationFileInfo}“ with no parameters.");
			// Reading MainModule of another process can throw for processes this one may not
			// inspect; such candidates are logged and skipped so the search goes on.
			var producerProcess = Process.GetProcessesByName("producer").FirstOrDefault(p =>
			{
				try
				{
					// The full path comparison ignores case, and a process that exited between
					// enumeration and this check is rejected.
					return producerProdLocationFileInfo.EqualsNoCase(p.MainModule?.FileName) && !p.HasExited;
				}
				catch (Exception ex)
				{
					LogAndTraceHelper.LogWarn(ex, "Ignoriere Fehler beim Prüfen auf vorhandene ZP-Instanzen.");
					return false;
				}
			});
			if (producerProcess == null)
			{
				FileInfo fileInfo = localProgramFileInfo.Directory.CombineFile(programFileName);
				LogAndTraceHelper.LogInfo($"No running ZP processes found. Starting new process „{fileInfo}“ with no parameters.");
				Process.Start(new ProcessStartInfo(fileInfo?.FullName)
				{
					UseShellExecute = true
				});
				return;
			}
			LogAndTraceHelper.LogInfo("Did find other ZP process. Bringing to front and doing IPC now.");
			TaskBarBuddy.Helper.WindowHelper.BringProcessToFront(producerProcess);
			int ipcPort = GetIpcPort(producerProcess);
			// A port of -1 means no marker file or no numeric prefix; then a second producer is
			// started rather than messaging the found one.
			if (ipcPort > 0)
			{
				ZetaIpc.Runtime.Client.IpcClient c = new ZetaIpc.Runtime.Client.IpcClient();
				c.Initialize(ipcPort);
				LogAndTraceHelper.LogInfo($"Sending IPC command „ShowMainWindow“ at port {ipcPort} now.");
				string reply = c.Send("ShowMainWindow");
				LogAndTraceHelper.LogInfo("Received reply from main window: „" + reply + "“.");
			}
			else
			{
				FileInfo fileInfo = localProgramFileInfo.Directory.CombineFile(programFileName);
				LogAndTraceHelper.LogInfo($"No free port found. Starting new process „{fileInfo}“ with no parameters.");
				Process.Start(new ProcessStartInfo(fileInfo?.FullName)
				{
					UseShellExecute = true
				});
			}
		}
		/// <summary>
		/// A running producer only qualifies when it reports over IPC the same project folder; a
		/// match gets ShowMainWindow and then commandToSend, otherwise a new producer gets the
		/// command and folder as arguments.
		/// </summary>
		public static void OpenExistingOrNewNorvoFenInstanceForProject(string webProjectFolderPath, string commandToSend, Dictionary<string, string>? parameters = null)
		{
			var programFileName = "producer.exe";
			FileInfo localProgramFileInfo = new FileInfo(Process.GetCurrentProcess().MainModule?.FileName ?? string.Empty);
			FileInfo producerProdLocationFileInfo = localProgramFileInfo.Directory.CombineFile(programFileName);
			LogAndTraceHelper.LogInfo($"Starting to check for running ZP processes at location „{producerProdLocationFileInfo}“ with no parameters.");
			var producerProcess = Process.GetProcessesByName("producer").FirstOrDefault(p =>
			{
				try
				{
					if (!producerProdLocationFileInfo.EqualsNoCase(p.MainModule?.FileName) || p.HasExited)
					{
						return false;
					}

					// Each candidate is queried inside the FirstOrDefault predicate, so one IPC
					// round trip happens per running producer until one matches.
					var ipcPort = GetIpcPort(p);
					if (ipcPort > 0)
					{
						var client = new ZetaIpc.Runtime.Client.IpcClient();
						client.Initialize(ipcPort);
						LogAndTraceHelper.LogInfo("Sending command „GetLoadedProjectBaseFolderPath“ to ZP main process.");
						var reply = client.Send("GetLoadedProjectBaseFolderPath");
						LogAndTraceHelper.LogInfo($"Received reply „{reply}“ from ZP main process. My own we project folder path is „{webProjectFolderPath}“.");
						// A null or empty reply never matches; otherwise the folder comparison
						// ignores case.
						return !string.IsNullOrEmpty(reply) && webProjectFolderPath.EqualsNoCase(reply);
					}

					LogAndTraceHelper.LogInfo($"No free port found..");
					return false;
				}
				catch (Exception ex)
				{
					LogAndTraceHelper.LogWarn(ex, "Ignoriere Fehler beim Prüfen auf vorhandene ZP-Instanzen.");
					return false;
				}
			});
			if (producerProcess == null)
			{
				FileInfo fileInfo = localProgramFileInfo.Directory.CombineFile(programFileName);

				// Escaping keeps embedded quotes and trailing backslashes intact under Windows
				// command-line parsing, e.g. command build and folder C:\Site\ give -command
				// "build" "C:\Site\\".
				string arguments = $"-command \"{escapeArgument(commandToSend)}\" \"{escapeArgument(webProjectFolderPath)}\"";
				if (parameters != null && parameters.Any())
				{
					foreach (var p in parameters)
					{
						var key = escapeArgument(trimQuotes(p.Key));
						var value = escapeArgument(trimQuotes(p.Value));
						// Each pair is put in front of the string built so far, so parameters come
						// before -command in reverse enumeration order: {a:1, b:2} gives b="2"
						// a="1" -command ...
						arguments = key + "=\"" + value + "\" " + arguments;
					}
				}
				LogAndTraceHelper.LogInfo($"No (suitable) running ZP processes found. Starting new ZP process „{fileInfo}“ with parameters „{arguments}“.");
				Process.Start(new ProcessStartInfo
				{
					FileName = fileInfo?.FullName,
					Arguments = arguments,
					UseShellExecute = true
				});
				return;
			}

			TaskBarBuddy.Helper.WindowHelper.BringProcessToFront(producerProcess);

			int ipcPort = GetIpcPort(producerProcess);
			if (ipcPort > 0)
			{
				ZetaIpc.Runtime.Client.IpcClient ipcClient = new ZetaIpc.Runtime.Client.IpcClient();
				ipcClient.Initialize(ipcPort);
				LogAndTraceHelper.LogInfo("Sending to main window: „ShowMainWindow“.");
				string reply = ipcClient.Send("ShowMainWindow");
				LogAndTraceHelper.LogInfo("Received reply from main window: „" + reply + "“.");

				// With an empty command only ShowMainWindow is sent and the parameters are not
				// forwarded.
				if (!String.IsNullOrEmpty(commandToSend))
				{
					if (parameters != null && parameters.Any())
					{
						foreach (var p in parameters)
						{
							// The first parameter adds ? and later ones &, unless the command
							// already held a ?; keys go in as they are, values URL-encoded, e.g.
							// open with {id:5} becomes open?id=5.
							commandToSend += (commandToSend.Contains('?') ? "&" : "?");
							var key = trimQuotes(p.Key);
							var value = trimQuotes(p.Value);
							commandToSend = commandToSend + key + "=" + urlEncode(value);
						}
					}
					LogAndTraceHelper.LogInfo($"Sending to main window: „{commandToSend}“.");
					var reply2 = ipcClient.Send(commandToSend);
					LogAndTraceHelper.LogInfo($"Received reply from main window: „{reply2}“ for message „{commandToSend}“.");
				}
			}
			else
			{
				FileInfo fileInfo = localProgramFileInfo.Directory.CombineFile(programFileName);
				LogAndTraceHelper.LogInfo($"No free port found. Starting new process „{fileInfo}“ with no parameters.");
				Process.Start(new ProcessStartInfo(fileInfo?.FullName)
				{
					UseShellExecute = true
				});
			}
		}
		/// <summary>
		/// Null or empty values become an empty string, so the query still gets key= with nothing
		/// after it.
		/// </summary>
		private static string urlEncode(string value)
		{
			if (!string.IsNullOrEmpty(value))
			{
				return PathHelper.UrlEncode(value);
			}

			return String.Empty;
		}
		/// <summary>
		/// Trims whitespace and both quote kinds in two rounds, so  " 'x' "  becomes x; null and
		/// empty come back unchanged.
		/// </summary>
		private static string trimQuotes(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return text;
			}

			text = text.Trim();
			text = text.Trim(new char[] { '"', '\'' });
			text = text.Trim();
			text = text.Trim(new char[] { '"', '\'' });
			text = text.Trim();
			return text;
		}

		/// <summary>
		/// Backslashes before a quote are doubled and the quote gets its own backslash, so a\"b
		/// becomes a\\\"b; trailing backslashes are doubled so the closing quote the caller adds is
		/// not escaped.
		/// </summary>
		private static string escapeArgument(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return text;
			}

			text = Regex.Replace(text, @"(\\*)""", @"$1$1\""");
			return Regex.Replace(text, @"(\\+)$", @"$1$1");
		}

		private static int GetIpcPort(Process producerProcess)
		{
			// Marker files match *.<process id>.ipc; when several exist for this id, the most
			// recently written one is used.
			var pIpcFile = TbbSettings.MiscSettingsFolderPath.SafeGetFiles("*." + producerProcess.Id + ".ipc").MaxBy(f => f.LastWriteTime);
			if (pIpcFile == null)
			{
				return -1;
			}

			var name = pIpcFile.Name;
			var idx = name.IndexOf('.');
			if (idx < 0)
			{
				return -1;
			}

			var sPort = name.Substring(0, idx);
			// The text before the first dot is the port, e.g. 51234.8812.ipc gives 51234; -1 is
			// passed as the fallback for a non-numeric prefix.
			int port = ConvertHelper.ToInt32(sPort, -1);
			return port;
		}
	}
}
