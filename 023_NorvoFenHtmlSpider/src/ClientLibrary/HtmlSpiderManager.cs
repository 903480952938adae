/*
 * Runs an external crawler executable and relays its messages to the caller. It starts an IPC
 * server, writes a temporary parameters file holding the server's port and the job settings,
 * launches the executable with that file's path, and blocks until the executable exits. Requests
 * arriving over IPC are parsed into key/value dictionaries and dispatched to the caller's
 * callbacks. A nonzero exit code or any error output raises HtmlSpiderException, except the two
 * cancel codes, which mark the result aborted. The server is stopped and the parameters file
 * deleted on every path out of the try block.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ZetaIpc.Runtime.Server;
using NorvoFen.HtmlSpider.MainConsole.Shared;

namespace NorvoFen.HtmlSpider.ClientLibrary {
	public static class HtmlSpiderManager {
		public static HtmlSpiderProcessResult Process(HtmlSpiderProcessInformation info) {
			var returnValue = new HtmlSpiderProcessResult();

			// Check executable.
			string executableFilePath = Path.GetFullPath(Path.Combine(info.ExecutableFolderPath, "obrizo.exe"));
			if (!File.Exists(executableFilePath)) {
				throw new Exception("ObriZo executable not found at '" + executableFilePath + "'.");
			}

			string tempFolder = Path.GetTempPath();
			// The name includes the current tick count, so runs started at different ticks use
			// different files.
			string tempParamsFilePath = Path.Combine(tempFolder, $"obrizo-{DateTime.Now.Ticks}.parameters.txt");

			var ipcServer = new IpcServer();
			// Start is given 0, and the port actually in use is read back from Port below.
			ipcServer.Start(0);

			try {
				// The handler is attached before the executable is launched, so no request from it
				// arrives before a handler exists.
				ipcServer.ReceivedRequest += (_, e) => {
					try {
						var parsed = StringToDictionaryParser.Parse(e.Request);
						// Handled messages are answered with an empty string.
						e.Response = handleSynchronously(info, parsed);
						e.Handled = true;
					} catch (OperationCanceledException) {
						e.Response = new StringBuilder()
							.AddIt(ExchangeFileEntries.MessageExit, true)
							.ToString();
						e.Handled = true;
					} catch (Exception ex) {
						Trace.TraceError(ex.ToString());
						info.NotifyAboutException?.Invoke(ex);
						e.Response = new StringBuilder()
							.AddIt(ExchangeFileEntries.MessageExit, true)
							.ToString();
						e.Handled = true;
					}
				};

				int port = ipcServer.Port;

				// Written after Start, so the port recorded in the file is the one the server is
				// listening on.
				generateParametersFile(info, tempParamsFilePath, port);


				ProcessStartInfo processStartInfo = new ProcessStartInfo {
					// A .NET Framework program: started through Mono on a machine without Windows.
					FileName = Environment.OSVersion.Platform == PlatformID.Win32NT ? executableFilePath : "mono",
					Arguments = (Environment.OSVersion.Platform == PlatformID.Win32NT ? "" : "\"" + executableFilePath + "\" ") + "\"" + tempParamsFilePath + "\"",
					UseShellExecute = false,
					RedirectStandardOutput = true,
					RedirectStandardError = true,
					WindowStyle = ProcessWindowStyle.Hidden,
					CreateNoWindow = true
				};

				using (var process = new Process()) {
					process.StartInfo = processStartInfo;
					process.EnableRaisingEvents = true;
					process.Start();
					// Error is read in the background while output is read, so a tool that fills
					// the error pipe first cannot block.
					var standardErrorTask = process.StandardError.ReadToEndAsync();
					string standardOutput = process.StandardOutput.ReadToEnd().Trim();
					string standardError = standardErrorTask.GetAwaiter().GetResult().Trim();
					Trace.TraceInformation(standardOutput);
					// The streams have already been read to the end, so this only collects the
					// exit status.
					process.WaitForExit();
					int processExitCode = process.ExitCode;
					// Any text on standard error fails the run, even with exit code 0.
					if (processExitCode != 0 || !string.IsNullOrWhiteSpace(standardError)) {
						Trace.TraceError(standardError);
						Trace.TraceError(standardOutput);
						// -2 is treated as the tool's cancel code (Unix hands it on as 254).
						if (processExitCode == -2 || processExitCode == 254) {
							throw new OperationCanceledException();
						}
						// Both streams are also kept in Data, so callers can read the full output.
						var ex = new HtmlSpiderException(processExitCode, standardError) { Data = { ["error"] = standardError, ["output"] = standardOutput } };
						throw ex;
					}
				}
			} catch (OperationCanceledException) {
				// Reached from the exit-code check above. Cancellations raised inside the request
				// handler are answered there and do not reach this catch. The method then returns
				// normally, with Aborted set.
				returnValue.Aborted = true;
			} finally {
				ipcServer.Stop();
				safeDeleteFile(tempParamsFilePath);
			}

			// Set for both completed and aborted runs.
			returnValue.BaseFolderPath = info.DestinationFolderPath;
			return returnValue;
		}

		/// <summary>
		/// Dispatches on the message type and returns an empty reply for every known type.
		/// cmsTypeDetected awaits the caller's callback, and a false result cancels. ping forwards
		/// the whole dictionary, and any other type throws.
		/// </summary>
		private static async Task<string> handleAsync(HtmlSpiderProcessInformation info, System.Collections.Generic.Dictionary<string, string> parsed) {
			string messagingType = parsed.GetString(ExchangeFileEntries.ParamMessageType);
			switch (messagingType) {
				case ExchangeFileEntries.MessageCmsTypeDetected: {
						if (info.NotifyAboutCmsTypeDetected != null) {
							// A missing cmstype entry is passed to the callback as an empty
							// string.
							if (!await info.NotifyAboutCmsTypeDetected(parsed.GetString(ExchangeFileEntries.ParamCmsType) ?? string.Empty).ConfigureAwait(false)) {
								Trace.TraceInformation("Operation cancelled by user in " + nameof(HtmlSpiderProcessInformation.NotifyAboutCmsTypeDetected) + ".");
								throw new OperationCanceledException();
							}
						}
						break;
					}
				case ExchangeFileEntries.MessagePing:
					info.ProgressAction?.Invoke(parsed);
					break;
				default:
					var unknownMessageEx = new Exception($"Unexpected message '{messagingType}'.");
					Trace.TraceError(unknownMessageEx.Message);
					throw unknownMessageEx;
			}
			return string.Empty;
		}

		/// <summary>
		/// Lets the synchronous IPC event wait on the async handler.
		/// </summary>
		private static string handleSynchronously(HtmlSpiderProcessInformation info, System.Collections.Generic.Dictionary<string, string> parsed) {
			var task = handleAsync(info, parsed);
			var awaiter = task.ConfigureAwait(false).GetAwaiter();
			// Fast path: a handler that finished synchronously returns or throws right here.
			if (task.IsCompleted) {
				return awaiter.GetResult();
			}

			string result = null;
			Exception failure = null;
			using var finished = new ManualResetEventSlim(false);
			// Otherwise a continuation stores the result or the exception and signals the event
			// that this thread waits on.
			awaiter.OnCompleted(() => {
				try {
					result = awaiter.GetResult();
				} catch (Exception e) {
					failure = e;
				} finally {
					finished.Set();
				}
			});
			finished.WaitHandle.WaitOne();
			if (failure != null) {
				// Rethrown with its original type and stack, so an OperationCanceledException
				// still reaches the cancel catch in the request handler.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
			}

			return result;
		}

		private static void safeDeleteFile(string filePath) {
			if (!File.Exists(filePath)) {
				return;
			}
			try {
				File.Delete(filePath);
			} catch (IOException) {
			}
		}

		/// <summary>
		/// Writes one key=value line per setting; for example, port 51234 becomes the line
		/// "port=51234".
		/// </summary>
		private static void generateParametersFile(HtmlSpiderProcessInformation info, string tempParamsFilePath, int port) {
			var sb = new StringBuilder();
			sb.AddIt(ExchangeFileEntries.ParamDestinationFolderPath, info.DestinationFolderPath);
			sb.AddIt(ExchangeFileEntries.ParamDownloadUrl, info.DownloadUrl);
			sb.AddIt(ExchangeFileEntries.ParamLogFolderLocation, info.LogFolderLocation);
			sb.AddIt(ExchangeFileEntries.ParamPort, port);
			File.WriteAllText(tempParamsFilePath, sb.ToString());
		}
	}
}
