/*
 * Extension methods on Process: one builds a best-effort command line text, the other ends a
 * process with all its child processes. Both log failures as warnings and keep going instead of
 * throwing.
 */
using System.Diagnostics;
using System.Management;
using System.Text;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Preview.InternalWebServer.ApacheWebserver
{
  public static class ProcessUtilities
  {
    public static string GetCommandLine(
      this Process process)
    {
      if (process == null || process.HasExited)
      {
        return string.Empty;
      }

      // The result is the executable path, then a space, then the WMI CommandLine value followed
      // by a space; off Windows only the path. The two lookups fail independently of each other.
      var sb = new StringBuilder();
      try
      {
        sb.Append(process.MainModule?.FileName ?? string.Empty);
      }
      catch (Exception ex)
      {
        // Access to another process's module can be denied; the command line is still queried.
        LogAndTraceHelper.LogWarn(ex,
          $"Ignoriere Fehler beim Ermitteln der Befehlszeile von Prozess '{process.ProcessName}', ID #{process.Id}.");
      }
      if (OperatingSystem.IsWindows())
      {
        try
        {
          sb.Append(" ");
          using var searcher
            = new ManagementObjectSearcher(
              $"SELECT CommandLine FROM Win32_Process WHERE ProcessId = {process.Id}");
          // Matches by process id; a null CommandLine value appends nothing.
          foreach (var @object in searcher.Get())
          {
            sb.Append(@object["CommandLine"]);
            sb.Append(" ");
          }
        }
        catch (Exception ex)
        {
          // Access to another process's WMI data can be denied; the partial text built
          // so far is still returned.
          LogAndTraceHelper.LogWarn(ex,
            $"Ignoriere Fehler beim Ermitteln der Befehlszeile von Prozess '{process.ProcessName}', ID #{process.Id}.");
        }
      }

      return sb.ToString();
    }

    public static void KillProcessTree(this Process root)
    {
      try
      {
        // Kill(true) ends the whole tree of descendants; a null root does nothing, and errors such
        // as an already exited process are only logged.
        root?.Kill(true);
      }
      catch (Exception ex)
      {
        LogAndTraceHelper.LogWarn(ex,
          $"Ignoriere Fehler beim Beenden des Prozessbaums von '{root?.ProcessName}', ID #{root?.Id}.");
      }
    }
  }
}
