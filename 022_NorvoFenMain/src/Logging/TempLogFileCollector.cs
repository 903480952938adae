/*
 * Gathers diagnostic material into one CompressHeterogeneousInfos for an error or support report.
 * Each instance gets its own temporary folder when it is constructed, and Collect copies the
 * application log files into it. The Event Viewer and crash dump exporters also write into that
 * folder, and all those paths are then listed under "logfiles". Collect also adds inline text
 * entries: the last screen configuration JSON, a system environment report, an optional exception
 * trace, and WebView2 failure reports. Disposing the instance, or letting the finalizer run,
 * deletes the temporary folder. Do that only once the returned infos no longer need the copied
 * files.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.App.ScreenConfiguration;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.Collections;
using Zeta.VoyagerLibrary.Core.Common.IO.Compression;
using Zeta.VoyagerLibrary.Core.Logging;
using ZetaShortPaths;

namespace NorvoFen.Main.Logging;

public sealed class TempLogFileCollector : IDisposable
{
    /// <summary>
    /// Managed mirror of the native MEMORYSTATUSEX structure. Sequential layout keeps the field
    /// order identical to the native one. It is a class, so GlobalMemoryStatusEx receives a
    /// reference, and [In, Out] copies the filled values back.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    private sealed class MemoryStatusEx
    {
        public uint dwLength;
        public uint dwMemoryLoad;
        public ulong ullTotalPhys;
        public ulong ullAvailPhys;
        public ulong ullTotalPageFile;
        public ulong ullAvailPageFile;
        public ulong ullTotalVirtual;
        public ulong ullAvailVirtual;
        public ulong ullAvailExtendedVirtual;

        public MemoryStatusEx()
        {
            // GlobalMemoryStatusEx requires dwLength to hold the structure size before the call,
            // so every instance sets it here.
            dwLength = (uint)Marshal.SizeOf<MemoryStatusEx>();
        }
    }

    /// <summary>
    /// The GUID in the folder name gives each collector its own folder, so concurrent or repeated
    /// collections never share copies.
    /// </summary>
    private readonly DirectoryInfo _tempFolderPath =
        ZspIOHelper.GetTempDirectory().CombineDirectory($"zp-temp-logfiles-{Guid.NewGuid():n}").CheckCreate();

    private readonly StringCollection _tempLogFilePaths = new();
    /// <summary>
    /// Taken once at construction, so log files created later are not picked up by Collect.
    /// </summary>
    private readonly FileInfo[] _logFilePaths = LogFileManager.GetLogFilesPaths();

    private bool _disposedValue;

    [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool GlobalMemoryStatusEx([In, Out] MemoryStatusEx buffer);

    public CompressHeterogeneousInfos Collect(Exception? exception)
    {
        // DistinctBy removes duplicate full paths. Two different files with the same file name
        // still map to the same copy, and the later one overwrites the earlier. Their identical
        // copy path is then reduced to one entry by ToHashSet below.
        foreach (var logFilePath in _logFilePaths.DistinctBy(l => l.FullName))
        {
            var copiedFilePath = _tempFolderPath.CombineFile(logFilePath.Name);
            // Copying instead of adding the originals lets files that are still being written be
            // packed from a stable snapshot, and overwrite allows a repeated Collect.
            logFilePath.CopyTo(copiedFilePath, true);
            _tempLogFilePaths.Add(copiedFilePath.FullName);
        }

        var eventViewerExportedLogFilePaths = EventViewerExporter.ExportToFolder(_tempFolderPath);
        _tempLogFilePaths.AddRange(eventViewerExportedLogFilePaths);

        var crashDumpExportedLogFilePaths = CrashDumpExporter.ExportToFolder(_tempFolderPath);
        _tempLogFilePaths.AddRange(crashDumpExportedLogFilePaths);

        var ci = new CompressHeterogeneousInfos();
        var lastJson = ScreenConfigurationReaderCaller.LastJson;
        if (!string.IsNullOrEmpty(lastJson))
        {
            ci.AddString(lastJson, "monitor-config-results.json");
        }

        if (File.Exists(QuickLogger2.LogFilePath))
        {
            ci.AddFile(QuickLogger2.LogFilePath, "logfiles-quicklogger");
        }

        // ToHashSet drops paths that were added twice. This happens when copies share a name, or
        // when Collect runs more than once on the same instance.
        ci.AddFiles(_tempLogFilePaths.ToHashSet().ToArray(), "logfiles");
        ci.AddString(BuildSystemEnvironmentReport(), "system-environment.txt");
        if (exception != null)
        {
            ci.AddString(Logger.MakeTraceMessage(exception), "error-message.txt");
        }

        if (WebView2Helper.HasEnvironment())
        {
            var failureReportFolderPath = WebView2Helper.FailureReportFolderPath;

            if (failureReportFolderPath is not null && Directory.Exists(failureReportFolderPath))
            {
                var dirInfo = new DirectoryInfo(failureReportFolderPath);

                var files = dirInfo.GetFiles();
                if (files.Any())
                {
                    var sb = new StringBuilder();

                    // Each report is added on its own, so one unreadable file is logged and
                    // skipped without losing the others.
                    foreach (var file in files)
                    {
                        try
                        {
                            ci.AddFiles([file.FullName], "webview2-failurereports");
                        }
                        catch (Exception ex)
                        {
                            LogAndTraceHelper.LogWarn(ex, $"Fehler beim Hinzufügen von WebView2-Fehlerbericht '{file.FullName}', ignoriere: {ex.Message}");
                            sb.AppendLine($"Fehler beim Hinzufügen von WebView2-Fehlerbericht '{file.FullName}': {ex}\r\n\r\n");
                        }
                    }

                    // The error text entry is only written when at least one report failed; the
                    // header is inserted in front after the loop.
                    if (sb.Length > 0)
                    {
                        sb.Insert(0, "Fehler während dem Hinzufügen von WebView2-Fehlerberichten:\r\n\r\n");
                        ci.AddString(sb.ToString().Trim(), "webview2-failurereports.txt");
                    }
                }
            }
        }

        return ci;
    }

    /// <summary>
    /// Guarded by _disposedValue, so the explicit Dispose and the finalizer delete the folder at
    /// most once.
    /// </summary>
    private void Dispose()
    {
        if (_disposedValue)
        {
            return;
        }
        _tempFolderPath.SafeDelete();
        _disposedValue = true;
    }

    ~TempLogFileCollector()
    {
        Dispose();
    }

    void IDisposable.Dispose()
    {
        Dispose();
        // Once the folder is deleted, finalization is no longer needed.
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Joins the base logging information, the disk section and the metrics section, with a blank
    /// line between the non-empty parts. If both generated sections are empty, the base text is
    /// returned as is, without trimming.
    /// </summary>
    private static string BuildSystemEnvironmentReport()
    {
        var baseInfo = LoggingInformation.All ?? string.Empty;
        var diskUsage = BuildDiskUsageSection();
        var systemMetrics = BuildSystemMetricsSection();
        if (string.IsNullOrWhiteSpace(diskUsage) && string.IsNullOrWhiteSpace(systemMetrics))
        {
            return baseInfo;
        }
        var sb = new StringBuilder();
        if (!string.IsNullOrWhiteSpace(baseInfo))
        {
            sb.AppendLine(baseInfo.TrimEnd());
        }
        if (!string.IsNullOrWhiteSpace(diskUsage))
        {
            if (sb.Length > 0) sb.AppendLine();
            sb.AppendLine(diskUsage);
        }
        if (!string.IsNullOrWhiteSpace(systemMetrics))
        {
            if (sb.Length > 0) sb.AppendLine();
            sb.AppendLine(systemMetrics);
        }
        return sb.ToString().TrimEnd();
    }

    /// <summary>
    /// Lists the fixed drives sorted by name, ignoring case. Drives that are not ready or that
    /// throw are skipped, and the header is discarded unless at least one drive line was written.
    /// </summary>
    private static string BuildDiskUsageSection()
    {
        try
        {
            var drives = DriveInfo.GetDrives()
                .Where(d => d.DriveType == DriveType.Fixed)
                .OrderBy(d => d.Name, StringComparer.OrdinalIgnoreCase);
            var sb = new StringBuilder();
            var hasAny = false;
            sb.AppendLine("Disk usage (local fixed drives)");
            foreach (var drive in drives)
            {
                try
                {
                    if (!drive.IsReady) continue;
                    var total = drive.TotalSize;
                    var free = drive.AvailableFreeSpace;
                    // AvailableFreeSpace is the space available to the current user, so "used"
                    // also counts space withheld from that user by quotas.
                    var used = total - free;
                    sb.AppendLine($"{drive.Name} Total: {FormatBytes(total)} | Used: {FormatBytes(used)} | Free (user): {FormatBytes(free)} | Used%: {FormatPercent(used, total)}");
                    hasAny = true;
                }
                catch (Exception ex)
                {
                    LogAndTraceHelper.LogWarn(ex, $"[LogCollect] Fehler beim Auslesen von Laufwerk '{drive.Name}', ignoriere.");
                }
            }
            return hasAny ? sb.ToString().TrimEnd() : string.Empty;
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogWarn(ex, "[LogCollect] Fehler beim Auslesen der Laufwerksinformationen, ignoriere.");
            return string.Empty;
        }
    }

    /// <summary>
    /// Each metric group is read in its own try block, so a failure drops only that group. The
    /// header survives only if at least one group succeeded.
    /// </summary>
    private static string BuildSystemMetricsSection()
    {
        try
        {
            var sb = new StringBuilder();
            var hasAny = false;
            sb.AppendLine("System metrics (non-PII)");
            try
            {
                // TickCount64 is milliseconds since system start, so this is machine uptime, not
                // process uptime.
                var uptime = TimeSpan.FromMilliseconds(Environment.TickCount64);
                sb.AppendLine($"Uptime: {FormatDuration(uptime)}");
                hasAny = true;
            }
            catch (Exception ex)
            {
                LogAndTraceHelper.LogWarn(ex, $"[LogCollect] Fehler beim Auslesen der Uptime, ignoriere.");
            }
            try
            {
                var logicalCores = Environment.ProcessorCount;
                var procArch = System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture;
                var osArch = System.Runtime.InteropServices.RuntimeInformation.OSArchitecture;
                sb.AppendLine($"CPU: LogicalCores={logicalCores} | ProcArch={procArch} | OSArch={osArch}");
                hasAny = true;
            }
            catch (Exception ex)
            {
                LogAndTraceHelper.LogWarn(ex, $"[LogCollect] Fehler beim Auslesen der CPU-Informationen, ignoriere.");
            }
            try
            {
                var gcInfo = GC.GetGCMemoryInfo();
                sb.AppendLine($"GC: TotalAvailable={FormatBytes(gcInfo.TotalAvailableMemoryBytes)} | MemoryLoad={FormatBytes(gcInfo.MemoryLoadBytes)} | HighMemThreshold={FormatBytes(gcInfo.HighMemoryLoadThresholdBytes)}");
                sb.AppendLine($"GC: HeapSize={FormatBytes(gcInfo.HeapSizeBytes)} | Fragmented={FormatBytes(gcInfo.FragmentedBytes)} | TotalAllocated={FormatBytes(GC.GetTotalMemory(false))}");
                hasAny = true;
            }
            catch (Exception ex)
            {
                LogAndTraceHelper.LogWarn(ex, $"[LogCollect] Fehler beim Auslesen der GC-Metriken, ignoriere.");
            }
            try
            {
                var status = new MemoryStatusEx();
                // A false return means the native call failed. It is logged as a warning instead
                // of throwing, and no memory lines are added.
                if (GlobalMemoryStatusEx(status))
                {
                    sb.AppendLine($"Memory: TotalPhys={FormatBytes(ClampToLong(status.ullTotalPhys))} | AvailPhys={FormatBytes(ClampToLong(status.ullAvailPhys))} | Load={status.dwMemoryLoad}%");
                    sb.AppendLine($"Memory: TotalVirtual={FormatBytes(ClampToLong(status.ullTotalVirtual))} | AvailVirtual={FormatBytes(ClampToLong(status.ullAvailVirtual))} | TotalPageFile={FormatBytes(ClampToLong(status.ullTotalPageFile))} | AvailPageFile={FormatBytes(ClampToLong(status.ullAvailPageFile))}");
                    hasAny = true;
                }
                else
                {
                    LogAndTraceHelper.LogWarn(new InvalidOperationException("GlobalMemoryStatusEx failed."), $"[LogCollect] Fehler beim Auslesen der physischen Speicherinformationen, ignoriere.");
                }
            }
            catch (Exception ex)
            {
                LogAndTraceHelper.LogWarn(ex, $"[LogCollect] Fehler beim Auslesen der physischen Speicherinformationen, ignoriere.");
            }
            try
            {
                using (var process = System.Diagnostics.Process.GetCurrentProcess())
                {
                    sb.AppendLine($"Process: WorkingSet={FormatBytes(process.WorkingSet64)} | Private={FormatBytes(process.PrivateMemorySize64)} | Paged={FormatBytes(process.PagedMemorySize64)} | Virtual={FormatBytes(process.VirtualMemorySize64)}");
                    hasAny = true;
                }
            }
            catch (Exception ex)
            {
                LogAndTraceHelper.LogWarn(ex, "[LogCollect] Fehler beim Auslesen der Prozessspeicher-Metriken, ignoriere.");
            }
            return hasAny ? sb.ToString().TrimEnd() : string.Empty;
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogWarn(ex, "[LogCollect] Fehler beim Auslesen der Systemmetriken, ignoriere.");
            return string.Empty;
        }
    }

    /// <summary>
    /// Picks the largest binary unit the value reaches and appends the exact byte count. For
    /// example, 1536 is at least 1024 but below 1 MiB, so it gives "1.5 KB (1536 bytes)". Negative
    /// values fall through to "B".
    /// </summary>
    private static string FormatBytes(long bytes)
    {
        const double kb = 1024d;
        const double mb = 1024d * 1024d;
        const double gb = 1024d * 1024d * 1024d;
        const double tb = 1024d * 1024d * 1024d * 1024d;
        double value;
        string unit;
        if (bytes >= tb)
        {
            value = bytes / tb;
            unit = "TB";
        }
        else if (bytes >= gb)
        {
            value = bytes / gb;
            unit = "GB";
        }
        else if (bytes >= mb)
        {
            value = bytes / mb;
            unit = "MB";
        }
        else if (bytes >= kb)
        {
            value = bytes / kb;
            unit = "KB";
        }
        else
        {
            value = bytes;
            unit = "B";
        }
        return string.Format(CultureInfo.InvariantCulture, "{0:0.##} {1} ({2} bytes)", value, unit, bytes);
    }

    /// <summary>
    /// The native memory counters are unsigned. Values above long.MaxValue are clamped so
    /// FormatBytes can take them.
    /// </summary>
    private static long ClampToLong(ulong value)
    {
        return value <= long.MaxValue ? (long)value : long.MaxValue;
    }

    /// <summary>
    /// A total of zero or less gives "n/a" instead of dividing by zero. For example, used 250 of
    /// total 1000 gives "25%".
    /// </summary>
    private static string FormatPercent(long usedBytes, long totalBytes)
    {
        if (totalBytes <= 0) return "n/a";
        var pct = (usedBytes * 100.0) / totalBytes;
        return string.Format(CultureInfo.InvariantCulture, "{0:0.##}%", pct);
    }

    /// <summary>
    /// Negative durations are shown as zero. Days appear only when non-zero: 26 hours gives "1d 2h
    /// 0m 0s", 90 minutes gives "1h 30m 0s".
    /// </summary>
    private static string FormatDuration(TimeSpan duration)
    {
        if (duration < TimeSpan.Zero) duration = TimeSpan.Zero;
        var days = duration.Days;
        var hours = duration.Hours;
        var minutes = duration.Minutes;
        var seconds = duration.Seconds;
        return days > 0
            ? $"{days}d {hours}h {minutes}m {seconds}s"
            : $"{hours}h {minutes}m {seconds}s";
    }
}
