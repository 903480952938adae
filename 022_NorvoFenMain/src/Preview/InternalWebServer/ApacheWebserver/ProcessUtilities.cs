using System;
using System.Diagnostics;
using System.Management;
using System.Text;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Preview.InternalWebServer.ApacheWebserver
{
	public static class ProcessUtilities
	{
		/// <summary>
		/// Holt die Befehlszeile des Prozesses
		/// </summary>
		/// <param name="process">Prozess, z.B. Process.GetProcessById(123)</param>
		/// <returns>Prozess-Pfad samt Befehlszeile</returns>
		public static string GetCommandLine(this Process process)
		{
			// Null or already exited processes yield an empty string, so callers never have to
			// handle null here.
			if (process is null || process.HasExited)
			{
				return string.Empty;
			}

			// Starts with the executable path; if MainModule is unavailable or access to it is
			// denied, the text begins with an empty path and the WMI command line follows.
			StringBuilder commandLine = new ();
			try
			{
				commandLine.Append(process.MainModule?.FileName ?? string.Empty);
			}
			catch (Exception ex)
			{
				LogAndTraceHelper.LogWarn(ex, $"Ignoriere Fehler beim Ermitteln der Befehlszeile von Prozess '{process.ProcessName}', ID #{process.Id}.");
			}
			// The WMI query below only works on Windows; elsewhere only the executable path is
			// returned.
			if (OperatingSystem.IsWindows())
			{
				// WMI failures are logged and swallowed so the caller still receives at least the
				// executable path.
				try
				{
					commandLine.Append(" ");
					using ManagementObjectSearcher commandLineSearcher = new ($"SELECT CommandLine FROM Win32_Process WHERE ProcessId = {process.Id}");
					foreach (ManagementBaseObject managementBaseObject in commandLineSearcher.Get())
					{
						// The WMI command line usually repeats the executable path, so the result
						// can contain the path twice.
						commandLine.Append(managementBaseObject["CommandLine"]);
						commandLine.Append(" ");
					}
				}
				catch (Exception ex)
				{
					LogAndTraceHelper.LogWarn(ex, $"Ignoriere Fehler beim Ermitteln der Befehlszeile von Prozess '{process.ProcessName}', ID #{process.Id}.");
				}
			}

			return commandLine.ToString();
		}

		/// <summary>
		/// Beendet den Prozess samt Kindprozessen.
		/// </summary>
		/// <param name="root">Prozess-Objekt</param>
		public static void KillProcessTree(this Process root)
		{
			// Kill(true) also ends child processes; errors such as an already exited process are
			// only logged.
			try
			{
				root?.Kill(true);
			}
			catch (Exception ex)
			{
				LogAndTraceHelper.LogWarn(ex, $"Ignoriere Fehler beim Beenden des Prozessbaums von '{root?.ProcessName}', ID #{root?.Id}.");
			}
		}
	}
}
