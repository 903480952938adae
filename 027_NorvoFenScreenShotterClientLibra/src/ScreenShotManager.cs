/*
 * Runs the external screenshot executable "zpss.exe" as a separate process and returns the path of
 * the PNG it writes. GenerateScreenShot writes the caller's settings, plus temporary image and
 * error-log paths, into a JSON parameters file and passes that file's path on the command line. It
 * then waits with the timeout from calculateMaxWaitMilliseconds. A timeout kills the process and
 * returns the image only if it exists; a nonzero exit code throws ScreenShotException.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using System.Diagnostics;
using NorvoFen.ScreenShotter.ClientLibrary.Internals;
using ZetaShortPaths;

namespace NorvoFen.ScreenShotter.ClientLibrary;

public static class ScreenShotManager
	{
	/// <summary>
	/// Generates a screen shot of an website and save it to a temporary image file.
	/// You have to delete the temporary image file, if not longer needed.
	/// </summary>
	/// <param name="info">The screen shot information.</param>
	/// <param name="log">An optional log action. May be null. For catching/altering log messages, see also <see cref="Trace"/> when
	/// <see cref="Trace.Listeners"/> are configured.</param>
	/// <remarks>
	/// <para>
	/// This method creates and executes a process for the screenshot executable
	/// located in <see cref="ScreenShotInformation.ExecutableFolderPath"/>.
	/// </para>
	/// </remarks>
	public static ScreenShotResult GenerateScreenShot(ScreenShotInformation info, Action<string> log)
		{
		doLog(log, $"[SCRSHT {info.Stopwatch?.Elapsed:g}] Beginne Drucken mit folgenden Infos: {JsonConvert.SerializeObject(info, Formatting.Indented)}.");

		var result = new ScreenShotResult();

		// A null ExecutableFolderPath becomes empty, so the executable is looked up relative to
		// the current directory. A missing file throws before any temporary file is created.
		var executablePath = Path.Combine(info.ExecutableFolderPath ?? string.Empty, "zpss.exe");

		if (!File.Exists(executablePath))
			{
			var errorFileNotFound = new Exception("Screenshot executable not found.")
				{
				Data =
					{
						["For"] = "Image printing",
						["File path"] = executablePath,
					}
				};
			throw errorFileNotFound;
			}

		// One tick count names all three temporary files, so the files of one run share a stem.
		var ticks = DateTime.Now.Ticks;
		var temporaryFolderPath = Path.GetTempPath();

		var tempParamsFilePath = Path.Combine(temporaryFolderPath, $"zpss-{ticks}.parameters.json");
		var tempPngFilePath = Path.Combine(temporaryFolderPath, $"zpss-{ticks}.png");
		var tempErrorLogFilePath = Path.Combine(temporaryFolderPath, $"zpss-{ticks}.log.txt");

		// A leftover image with the same name is removed, so an image found later, even after a
		// timeout, comes from this run.
		if (File.Exists(tempPngFilePath))
			File.Delete(tempPngFilePath);

		if (File.Exists(tempErrorLogFilePath))
			File.Delete(tempErrorLogFilePath);

		File.WriteAllText(tempErrorLogFilePath, " ");

		string jsonParamsContent;
		try
			{
			// The external process gets its settings and output paths from this JSON; Stopwatch is
			// left out by JsonIgnore.
			jsonParamsContent = JsonConvert.SerializeObject(new InternalScreenShotInformation()
				{
				Information = info,
				TempImageFilePath = tempPngFilePath,
				TempErrorLogFilePath = tempErrorLogFilePath,
				}, Formatting.Indented);

			File.WriteAllText(tempParamsFilePath, jsonParamsContent);

			var processStartInfo = new ProcessStartInfo()
				{
				// A .NET Framework program: started through Mono on a machine without Windows.
				FileName = Environment.OSVersion.Platform == PlatformID.Win32NT ? executablePath : "mono",
				Arguments = (Environment.OSVersion.Platform == PlatformID.Win32NT ? "" : "\"" + executablePath + "\" ") + "\"" + tempParamsFilePath + "\"",
				UseShellExecute = false,
				RedirectStandardOutput = false,
				RedirectStandardError = false,
				WindowStyle = ProcessWindowStyle.Hidden,
				CreateNoWindow = true,
				};

			doLog(log, $"[SCRSHT {info.Stopwatch?.Elapsed:g}] Starte Prozess mit folgenden Infos:");
			doLog(log, "    Dateiname: '" + processStartInfo.FileName + "'.");
			doLog(log, "    Parameter: '" + processStartInfo.Arguments + "'.");

			doLog(log, "Inhalt von 'Temp Params File Path':");
			doLog(log, "---");
			doLog(log, jsonParamsContent);
			doLog(log, "---");
			using (var process = new Process())
				{
				process.StartInfo = processStartInfo;
				process.EnableRaisingEvents = true;

				process.Start();

				// A zero or negative limit waits with no timeout.
				if (info.ExternalProcessMaxWaitMilliseconds > 0)
					{
					var maxWaitMilliseconds = calculateMaxWaitMilliseconds(info);
					doLog(log, $"[SCRSHT {info.Stopwatch?.Elapsed:g}] Warte maximal '{maxWaitMilliseconds}' ms auf Prozess zum Fertig werden.");
					var exitInTime = process.WaitForExit(maxWaitMilliseconds);
					if (!exitInTime)
						{
						doLog(log, $"[SCRSHT {info.Stopwatch?.Elapsed:g}] Externer Prozess '{executablePath}' konnte nicht innerhalb von '{info.ExternalProcessMaxWaitMilliseconds}' ms beendet werden.");
						doLog(log, "Kille Prozess-Tree.");
						// Kill(true) ends the whole process tree. The early return still runs the
						// finally block, and the image path is returned only if the file exists.
						process.Kill(true);
						result.TemporaryImageFilePath = resolveTimeoutImagePath(tempPngFilePath);
						return result;
						}
					}
				else
					{
					process.WaitForExit();
					}

				var exitCode = process.ExitCode;
				doLog(log, $"[SCRSHT {info.Stopwatch?.Elapsed:g}] Nach Warten auf Beendigung von externem Prozess (Exit-Code {exitCode}).");
				// A nonzero exit throws with the error log's text in Data["Log"]; the catch below
				// then deletes the image before rethrowing.
				if (exitCode != 0)
					{
					var error = new ScreenShotException(exitCode, $"Rückgabewert '{exitCode}' ist unerwartet/fehlerhaft.");
					if (File.Exists(tempErrorLogFilePath))
						error.Data["Log"] = File.ReadAllText(tempErrorLogFilePath);
					throw error;
					}
				}
			result.TemporaryImageFilePath = tempPngFilePath;
			}
		catch (Exception ex)
			{
			// Any failure, including the exit-code exception, deletes the temporary image and
			// rethrows.
			doLog(log, $"[SCRSHT {info.Stopwatch?.Elapsed:g}] Fehler ''{ex.Message}' beim Screenshot-Erstellen, lösche temporäre Bilddatei '{tempPngFilePath}', falls vorhanden.");
			tempPngFilePath.SafeDeleteFile();
			throw;
			}
		finally
			{
			// This runs on success, failure and timeout alike; the image itself stays for the
			// caller to delete.
			if (!info.KeepTemporarySerializedFiles)
				{
				tempParamsFilePath.SafeDeleteFile();
				tempErrorLogFilePath.SafeDeleteFile();
				}
			}

		doLog(log, $"[SCRSHT {info.Stopwatch?.Elapsed:g}] Screenshot-Erstellen via externem Prozess beendet.");

		return result;
		}

	/// <summary>
	/// Messages reach Trace even when the log callback is null.
	/// </summary>
	private static void doLog(Action<string> log, string text)
		{
		log?.Invoke(text);
		Trace.TraceInformation(text);
		}

	/// <summary>
	/// With the defaults of 10000 ms and 3 s, Math.Max(10000, 3000) = 10000, and 10000 is added
	/// because SleepSeconds is positive, giving 20000 ms. SleepSeconds 15 gives 15000 + 10000 =
	/// 25000, and SleepSeconds 0 leaves 10000.
	/// </summary>
	internal static int calculateMaxWaitMilliseconds(ScreenShotInformation info)
		{
		ArgumentNullException.ThrowIfNull(info, nameof(info));
		var result = Math.Max(info.ExternalProcessMaxWaitMilliseconds, info.SleepSeconds * 1000);
		if (info.SleepSeconds > 0)
			{
			result += info.ExternalProcessMaxWaitMilliseconds;
			}
		return result;
		}

	/// <summary>
	/// Returns the path if the file exists, otherwise null; a null or blank path throws.
	/// </summary>
	internal static string resolveTimeoutImagePath(string tempImageFilePath)
		{
		ArgumentException.ThrowIfNullOrWhiteSpace(tempImageFilePath, nameof(tempImageFilePath));

		if (!File.Exists(tempImageFilePath))
			return null;

		return tempImageFilePath;
		}
	}
