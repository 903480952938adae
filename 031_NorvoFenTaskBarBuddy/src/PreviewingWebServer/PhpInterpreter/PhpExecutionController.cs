/*
 * Runs a PHP script through a bundled php.exe and captures its standard output as the response.
 * Each run gets its own temporary folder, holding a copy of the script with a prepend file's
 * content placed in front, and an ini file filled in from a template in the interpreter folder.
 * The interpreter runs hidden with both output streams redirected, and the folder is deleted
 * afterwards, even on failure. The output is written to a separate timestamped HTML file in the
 * temp directory, which the caller receives. WantExecute decides whether a requested file goes
 * through this path at all.
 */
namespace NorvoFen.TaskBarBuddy.PreviewingWebServer.PhpInterpreter;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using CommonInterfaces;
using RuntimeBusinessLogic.FolderStorages;
using NorvoFen.TaskBarBuddy.AppHost;
using ZetaShortPaths;

internal static class PhpExecutionController {

	#region Public properties

	/// <summary>
	/// Null when the host or its folder storage manager is null.
	/// </summary>
	public static DirectoryInfo PhpInterpreterBaseFolder => ((IGlobalFolderEnvironment?)TaskBarBuddyHost.Current)?.FolderStorageManager?.PhpInterpreterFolder;

	#endregion // Public properties

	#region Public methods

	public static FileInfo ExecutePhpScriptToTempFile(string instanceName, string phpScriptFilePath, IDictionary<string, string>? arguments = null) {
		LogAndTraceHelper.LogInfo($"[Web server {instanceName}] Executing PHP file „{phpScriptFilePath}“.");
		var result = ExecutePhpScriptToTempFile(new FileInfo(phpScriptFilePath), arguments);
		LogAndTraceHelper.LogInfo($"[Web server {instanceName}] Finished executing PHP file „{phpScriptFilePath}“.");
		return result;
	}

	#endregion // Public methods

	#region Private methods

	private static FileInfo ExecutePhpScriptToTempFile(FileInfo phpScriptFilePath, IDictionary<string, string>? arguments = null) {
		var tempDir = ZetaShortPaths.ZspIOHelper.GetTempDirectory();
		// For example, "index.php" becomes "index-<ticks>.html" in the temp directory; this file
		// is not deleted here.
		var tempFileName = ZetaShortPaths.ZspExtensions.CombineFile(tempDir, $"{ZetaShortPaths.ZspExtensions.NameWithoutExtension(phpScriptFilePath)}-{DateTime.Now.Ticks}.html");
		tempFileName.WriteAllText(ExecutePhpScript(phpScriptFilePath, arguments));
		return tempFileName;
	}

	private static string ExecutePhpScript(FileInfo phpScriptFilePath, IDictionary<string, string>? arguments = null) {
		var tempBase = ZetaShortPaths.ZspIOHelper.GetTempDirectory();
		// A fresh folder per call, named with the current tick count, holds the ini file and the
		// script copy.
		var tempPhpFolder = ZetaShortPaths.ZspExtensions.CombineDirectory(tempBase, $"ZP-Temp-{DateTime.Now.Ticks}").CheckCreate();
		var tempIniFile = ZetaShortPaths.ZspExtensions.CombineFile(tempPhpFolder, "php.ini");
		var tempPhpScriptFile = ZetaShortPaths.ZspExtensions.CombineFile(tempPhpFolder, phpScriptFilePath.Name);
		try {
			var content = prepareContent(phpScriptFilePath.ReadAllText());
			tempPhpScriptFile.WriteAllText(content);
			var phpInterpreterFilePath = ZetaShortPaths.ZspExtensions.CombineFile(PhpInterpreterBaseFolder, "php.exe");
			prepareIniFile(tempIniFile, phpScriptFilePath);
			var actualArguments = buildArguments(tempPhpScriptFile, tempIniFile, arguments);
			// Returning from inside the try still runs the finally, so the folder is deleted only
			// after callInterpreter has read the copied files for any error details.
			return callInterpreter(phpInterpreterFilePath, tempPhpScriptFile, phpScriptFilePath, tempIniFile, actualArguments);
		} finally {
			tempPhpFolder.SafeDelete();
		}
	}

	private static string prepareContent(string phpContent) {
		var prependingFilePath = ZetaShortPaths.ZspExtensions.CombineFile(PhpInterpreterBaseFolder, "norvofen.local.prepend.php");
		// The prepend content comes first, separated by a newline, so it runs before the script's
		// own code.
		var prependingPhpContent = prependingFilePath.ReadAllText() + Environment.NewLine;
		return prependingPhpContent + phpContent;
	}

	private static string buildArguments(FileInfo phpScriptFilePath, FileInfo iniFileFilePath, IDictionary<string, string>? arguments) {
		var sb = new StringBuilder();
		sb.Append($"-c \"{iniFileFilePath.FullName}\" ");
		sb.Append($"-f \"{phpScriptFilePath.FullName}\" ");
		// PHP's command line passes everything after "--" to the script as arguments rather than
		// reading it as interpreter options.
		sb.Append("-- ");
		if (arguments != null) {
			foreach (var arg in arguments) {
				// For example, {"id": "5"} adds "id"="5"; the fixed is-zp-preview=true always
				// comes last, and Trim drops the trailing space.
				sb.Append($"\"{escapeArgument(arg.Key)}\"=\"{escapeArgument(arg.Value)}\" ");
			}
		}
		sb.Append("is-zp-preview=true ");
		return sb.ToString().Trim();
	}

	/// <summary>
	/// Escapes a value for Windows command-line parsing, where backslashes matter only before a
	/// quote or at the end.
	/// </summary>
	private static string escapeArgument(string? value) {
		if (string.IsNullOrEmpty(value)) {
			return string.Empty;
		}

		var sb = new StringBuilder();
		var backslashes = 0;
		foreach (var c in value) {
			if (c == '\\') {
				backslashes++;
				continue;
			}

			if (c == '"') {
				// For example, a\"b has one backslash before a quote, so 1*2+1 = 3 backslashes are
				// written, giving a\\\"b.
				sb.Append('\\', backslashes * 2 + 1);
			} else {
				sb.Append('\\', backslashes);
			}
			sb.Append(c);
			backslashes = 0;
		}
		// Trailing backslashes are doubled, so C:\dir\ becomes C:\dir\\ and the closing quote
		// added by buildArguments stays a quote.
		sb.Append('\\', backslashes * 2);
		return sb.ToString();
	}

	private static void prepareIniFile(FileInfo tempIniFile, FileInfo phpScriptFilePath) {
		var iniFileName = ZetaShortPaths.ZspExtensions.CombineFile(PhpInterpreterBaseFolder, "php.norvofen-direct.ini");
		var iniContents = iniFileName?.ReadAllText() ?? string.Empty;
		// Include paths resolve against the original script's folder, so sibling files can be
		// included.
		iniContents = iniContents.Replace("{IncludeFolderPath}", phpScriptFilePath.Directory?.FullName);
		// The placeholder receives the interpreter folder without a trailing backslash.
		iniContents = iniContents.Replace(
			"{PhpInterpreterBaseFolderPathUnconverted}",
			unconvertPath(PhpInterpreterBaseFolder.FullName));
		tempIniFile.Directory.CheckCreate();
		tempIniFile.WriteAllText(iniContents);
	}

	private static string unconvertPath(string fullName) {
		// Only backslashes are trimmed, so "C:\php\" becomes "C:\php".
		return fullName?.TrimEnd('\\');
	}

	private static string callInterpreter(FileInfo phpInterpreterFilePath, FileInfo phpScriptFilePath, FileInfo originalPhpScriptFilePath, FileInfo phpIniFilePath, string arguments) {
		LogAndTraceHelper.LogInfo($"About to start PHP interpreter at „{phpInterpreterFilePath}“ with args „{arguments}“ in working directory „{phpScriptFilePath.Directory}“.");
		var startInfo = new ProcessStartInfo {
			FileName = phpInterpreterFilePath.FullName,
			WorkingDirectory = phpScriptFilePath.Directory?.FullName,
			WindowStyle = ProcessWindowStyle.Hidden,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
			CreateNoWindow = true,
			Arguments = arguments,
			UseShellExecute = false,
		};
		using (var process = new Process()) {
			process.StartInfo = startInfo;
			process.EnableRaisingEvents = true;
			var outputBuilder = new StringBuilder();
			var errorBuilder = new StringBuilder();
			// Output lines are gathered and logged as information, error lines are gathered and
			// logged as warnings, and a failing log call is caught for each line.
			process.OutputDataReceived += (_, e) => {
				try {
					if (e.Data != null) {
						outputBuilder.AppendLine(e.Data);
						LogAndTraceHelper.LogInfo(e.Data);
					}
				} catch (Exception ex) {
					LogAndTraceHelper.LogWarn("Error while reading StandardOutput: " + ex.Message);
				}
			};
			process.ErrorDataReceived += (_, e) => {
				try {
					if (e.Data != null) {
						errorBuilder.AppendLine(e.Data);
						LogAndTraceHelper.LogWarn(e.Data);
					}
				} catch (Exception ex) {
					LogAndTraceHelper.LogWarn("Error while reading StandardError: " + ex.Message);
				}
			};
			process.Start();
			process.BeginOutputReadLine();
			process.BeginErrorReadLine();
			// This first wait blocks until the process exits, with no time limit.
			process.WaitForExit();
			process.WaitForExit(3000); // Im Webserver-Thread zur Sicherheit warten, bis wirklich alle Zeilen durchgekommen sind.
			var output = outputBuilder.ToString().Trim();
			var error = errorBuilder.ToString().Trim();
			// Only negative exit codes throw; a positive code still returns whatever output was
			// captured.
			if (process.ExitCode < 0) {
				// The exception carries paths and file contents in its Data, read while the
				// temporary folder still exists.
				var ex = new Exception($"Fehler {process.ExitCode} beim Ausführen des PHP-Skripts „{phpScriptFilePath}“: {error.Trim()}") {
					Data = {
						["PHP interpreter file path"] = phpInterpreterFilePath.FullName,
						["PHP script file path"] = phpScriptFilePath.FullName,
						["PHP original script file path"] = originalPhpScriptFilePath.FullName,
						["PHP script content"] = phpScriptFilePath.ReadAllText(),
						["PHP original script content"] = originalPhpScriptFilePath.ReadAllText(),
						["PHP ini file content"] = phpIniFilePath.ReadAllText(),
					}
				};
				throw ex;
			}
			return output;
		}
	}

	#endregion // Private methods

	#region Public static methods

	public static bool WantExecute(string originalFilePath) {
		// True only for names ending in .php, ignoring case, when the stored wantExecutePhpFiles
		// setting converts to true, with true passed as the fallback.
		return ZetaShortPaths.ZspExtensions.EndsWithNoCase(originalFilePath, ".php") && Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToBoolean(Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue("wantExecutePhpFiles"), true);
	}

	#endregion // Public static methods

}
