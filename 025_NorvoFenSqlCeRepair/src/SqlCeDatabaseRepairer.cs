/*
 * Repairs a SQL Server Compact database file in place. It confirms the file exists and nothing
 * else holds it open, copies it and any sidecar .log to uniquely named backups, and verifies it.
 * It then repairs into a temporary file, optionally compacts that into a second temporary file,
 * and verifies the candidate before copying it over the original. Every status line goes through
 * one local reporter that both records it on the returned result and forwards it to an optional
 * progress sink. ResolveDatabasePath is a separate helper that turns a user-supplied file or
 * folder into a full .sdf path.
 */
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Runtime.InteropServices;

namespace NorvoFen.SqlCeRepair;

public static class SqlCeDatabaseRepairer
{
    /// <summary>
    /// Plain integer outcomes stored in SqlCeRepairResult.ExitCode; callers can pass them on as a
    /// process exit status.
    /// </summary>
    public const int ExitCodeSuccess = 0;
    public const int ExitCodeInvalidArguments = 1;
    public const int ExitCodeDatabaseUnavailable = 2;
    public const int ExitCodeRepairFailed = 3;

    /// <summary>
    /// Win32 call that puts a directory into the native DLL search order of the whole process.
    /// </summary>
    [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern bool SetDllDirectory(string? lpPathName);

    /// <summary>
    /// Returns a result instead of throwing: the outer catch turns any unexpected exception into
    /// ExitCodeRepairFailed. Only a null options argument escapes as an exception.
    /// </summary>
    public static SqlCeRepairResult Repair(
        SqlCeRepairOptions options,
        IProgress<SqlCeRepairMessage>? progress = null,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(options);

        var result = new SqlCeRepairResult { DatabasePath = options.DatabasePath };

        void Output(string text) => Raise(SqlCeRepairMessageKind.Output, text);
        void Error(string text) => Raise(SqlCeRepairMessageKind.Error, text);

        // Single sink for all messages, so the result's message list and the progress reports
        // always carry the same sequence.
        void Raise(SqlCeRepairMessageKind kind, string text)
        {
            var message = new SqlCeRepairMessage(kind, text);
            result.Add(message);
            progress?.Report(message);
        }

        try
        {
            // Runs before any SqlCeEngine is created, so the native engine can be found next to
            // the application.
            ConfigureSqlCeNativeSearchPath();

            var databasePath = options.DatabasePath;
            result.DatabasePath = databasePath;

            // A missing or blank path fails before any file is created, so there is nothing to
            // clean up here.
            if (string.IsNullOrWhiteSpace(databasePath) || !File.Exists(databasePath))
            {
                Error("Es wurde keine gültige content.sdf gefunden.");
                result.ExitCode = ExitCodeInvalidArguments;
                return result;
            }

            Output($"Datenbank: {databasePath}");

            // Requires read/write access with no sharing. If another process has the database
            // open, no backup or temporary file is made at all.
            if (!CanOpenExclusively(databasePath, out var fileInUseMessage))
            {
                Error("Die Datenbankdatei ist gesperrt.");
                Error(fileInUseMessage);
                result.ExitCode = ExitCodeDatabaseUnavailable;
                return result;
            }

            cancellationToken.ThrowIfCancellationRequested();

            var databaseFile = new FileInfo(databasePath);
            // One timestamp is shared by the backup and both temporary names, so the files from a
            // single run can be matched to each other.
            var timestamp = DateTime.Now.ToString("yyyyMMdd-HHmmss", CultureInfo.InvariantCulture);
            var backupPath = GetUniqueFilePath(Path.Combine(
                databaseFile.DirectoryName!,
                $"{Path.GetFileNameWithoutExtension(databaseFile.Name)}.repair-backup-{timestamp}{databaseFile.Extension}"));
            var repairedPath = GetUniqueFilePath(Path.Combine(
                databaseFile.DirectoryName!,
                $"{Path.GetFileNameWithoutExtension(databaseFile.Name)}.repair-{timestamp}.tmp{databaseFile.Extension}"));
            var compactedPath = GetUniqueFilePath(Path.Combine(
                databaseFile.DirectoryName!,
                $"{Path.GetFileNameWithoutExtension(databaseFile.Name)}.repair-compact-{timestamp}.tmp{databaseFile.Extension}"));
            var originalLogPath = GetSidecarLogPath(databasePath);
            var backupLogPath = GetSidecarLogPath(backupPath);
            // Records whether a .log existed before the run. The finally block uses this to decide
            // whether a .log present afterwards may be deleted.
            var hadOriginalLog = File.Exists(originalLogPath);
            var repairCompleted = false;

            result.BackupPath = backupPath;

            try
            {
                Output("Erstelle Sicherungskopie ...");
                // overwrite is false because GetUniqueFilePath already chose a free name. If a
                // file appears there in between, Copy throws and the inner catch reports the
                // failure.
                File.Copy(databasePath, backupPath, overwrite: false);
                Output($"Sicherung: {backupPath}");

                if (hadOriginalLog)
                {
                    File.Copy(originalLogPath, backupLogPath, overwrite: false);
                    result.BackupLogPath = backupLogPath;
                    Output($"Log-Sicherung: {backupLogPath}");
                }

                cancellationToken.ThrowIfCancellationRequested();

                Output("Prüfe Datenbank (Enhanced) ...");
                // The result is discarded: checking the damaged original is only informational,
                // and a failure here must not stop the repair.
                _ = VerifyIfPossible(databasePath, Output);

                cancellationToken.ThrowIfCancellationRequested();

                Output($"Repariere Datenbank ({GetRepairModeLabel(options.RepairMode)}) ...");

                using (var repairEngine = new SqlCeEngine(BuildConnectionString(databasePath)))
                {
                    // Repair reads the original and writes a new database at repairedPath; the
                    // original file is not modified by this step.
                    repairEngine.Repair(BuildConnectionString(repairedPath), ToRepairOption(options.RepairMode));
                }

                var finalCandidatePath = repairedPath;

                if (!options.SkipCompact)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    Output("Kompaktiere reparierte Datenbank ...");

                    // Compaction reads the repaired temporary file and writes yet another file.
                    // The candidate then switches to compactedPath, and both temporaries are
                    // removed in finally.
                    using (var compactEngine = new SqlCeEngine(BuildConnectionString(repairedPath)))
                    {
                        compactEngine.Compact(BuildConnectionString(compactedPath));
                    }

                    finalCandidatePath = compactedPath;
                }

                cancellationToken.ThrowIfCancellationRequested();

                Output("Prüfe reparierte Datenbank (Enhanced) ...");
                // The candidate must pass enhanced verification. On failure the original is still
                // untouched and only the backup remains as an extra file.
                if (!VerifyIfPossible(finalCandidatePath, Output))
                {
                    Error("Die reparierte Datenbank konnte nicht erfolgreich verifiziert werden. Die Originaldatei bleibt unverändert.");
                    result.ExitCode = ExitCodeRepairFailed;
                    return result;
                }

                Output("Ersetze Originaldatei ...");

                // Re-checked because the repair may have taken long enough for another process to
                // open the database again.
                if (!CanOpenExclusively(databasePath, out fileInUseMessage))
                {
                    Error("Die Datenbankdatei wurde während der Reparatur erneut geöffnet.");
                    Error(fileInUseMessage);
                    result.ExitCode = ExitCodeDatabaseUnavailable;
                    return result;
                }

                // Copies rather than moves, so the temporary file is removed by the same finally
                // cleanup as on every other path.
                File.Copy(finalCandidatePath, databasePath, overwrite: true);
                repairCompleted = true;

                Output("Reparatur abgeschlossen.");
                Output($"Die ursprüngliche Datei liegt weiterhin als Sicherung vor: {backupPath}");

                result.ExitCode = ExitCodeSuccess;
                return result;
            }
            catch (OperationCanceledException)
            {
                Error("Die Reparatur wurde abgebrochen.");
                result.ExitCode = ExitCodeRepairFailed;
                return result;
            }
            catch (Exception ex)
            {
                Error("Fehler während der Reparatur.");
                Error(ex.Message);
                WriteVerboseException(ex, options.Verbose, Raise);
                Error($"Die ursprüngliche Datei wurde als Sicherung abgelegt: {backupPath}");
                result.ExitCode = ExitCodeRepairFailed;
                return result;
            }
            finally
            {
                // Runs on every exit from the inner try, including early returns. It removes both
                // temporaries and any .log files the engine may have created next to them.
                DeleteTemporaryFile(repairedPath);
                DeleteTemporaryFile(compactedPath);
                DeleteTemporaryFile(GetSidecarLogPath(repairedPath));
                DeleteTemporaryFile(GetSidecarLogPath(compactedPath));

                // Deletes a .log if the repair finished, or if no .log existed before the run and
                // one appeared during it. Otherwise the pre-existing .log is kept alongside the
                // restored-state original.
                if (repairCompleted || !hadOriginalLog)
                {
                    DeleteTemporaryFile(originalLogPath);
                }
            }
        }
        catch (Exception ex)
        {
            Error("Die Reparatur konnte nicht abgeschlossen werden.");
            Error(ex.Message);
            WriteVerboseException(ex, options.Verbose, Raise);
            result.ExitCode = ExitCodeRepairFailed;
            return result;
        }
    }

    /// <summary>
    /// Returns null when the argument is blank, names a non-.sdf file, or names a folder without a
    /// database. For a folder it tries folder\content.sdf first, then folder\content\content.sdf.
    /// </summary>
    public static string? ResolveDatabasePath(string? targetPath)
    {
        if (string.IsNullOrWhiteSpace(targetPath))
        {
            return null;
        }

        // Strips surrounding whitespace and then quotes, e.g. ' "C:\db" ' becomes C:\db.
        var normalizedPath = targetPath.Trim().Trim('"');
        if (File.Exists(normalizedPath))
        {
            return normalizedPath.EndsWith(".sdf", StringComparison.OrdinalIgnoreCase)
                ? Path.GetFullPath(normalizedPath)
                : null;
        }

        if (!Directory.Exists(normalizedPath))
        {
            return null;
        }

        var candidate = Path.Combine(normalizedPath, "content.sdf");
        if (File.Exists(candidate))
        {
            return Path.GetFullPath(candidate);
        }

        var alternative = Path.Combine(normalizedPath, "content", "content.sdf");
        return File.Exists(alternative) ? Path.GetFullPath(alternative) : null;
    }

    public static string GetRepairModeLabel(SqlCeRepairMode repairMode)
    {
        // Any value outside the two named cases, including undefined enum values, is labelled
        // RecoverAllPossibleRows, matching ToRepairOption.
        return repairMode switch
        {
            SqlCeRepairMode.DeleteCorruptedRows => "DeleteCorruptedRows",
            SqlCeRepairMode.RecoverAllOrFail => "RecoverAllOrFail",
            _ => "RecoverAllPossibleRows"
        };
    }

    /// <summary>
    /// Only SqlCeException counts as a failed check; other exceptions propagate to Repair's catch
    /// blocks.
    /// </summary>
    private static bool VerifyIfPossible(string databasePath, Action<string> output)
    {
        try
        {
            using var engine = new SqlCeEngine(BuildConnectionString(databasePath));
            var ok = engine.Verify(VerifyOption.Enhanced);
            output(ok ? "Verifizierung erfolgreich." : "Verifizierung fehlgeschlagen.");
            return ok;
        }
        catch (SqlCeException ex)
        {
            output($"Verifizierung meldet: {ex.Message}");
            return false;
        }
    }

        private static void ConfigureSqlCeNativeSearchPath()
        {
                // Chooses the amd64 or x86 subfolder of the application directory to match the
                // bitness of the running process.
                var processArchitecture = Environment.Is64BitProcess ? "amd64" : "x86";
                var nativeDirectory = Path.Combine(AppContext.BaseDirectory, processArchitecture);

                // Without that subfolder nothing is changed, and native loading falls back to the
                // default search order.
                if (!Directory.Exists(nativeDirectory))
                {
                        return;
                }

                _ = SetDllDirectory(nativeDirectory);

                var vcDirectory = Path.Combine(nativeDirectory, "Microsoft.VC90.CRT");
                var pathEntries = new List<string> { nativeDirectory };

                if (Directory.Exists(vcDirectory))
                {
                        pathEntries.Add(vcDirectory);
                }

                // The native folder and its runtime subfolder are placed ahead of the existing
                // PATH, e.g. "app\amd64;app\amd64\Microsoft.VC90.CRT;<old PATH>". PATH is changed
                // for this process only.
                pathEntries.Add(Environment.GetEnvironmentVariable("PATH") ?? string.Empty);

                Environment.SetEnvironmentVariable("PATH", string.Join(Path.PathSeparator, pathEntries));
        }

    /// <summary>
    /// The stream is opened and immediately disposed, so the check holds no lock afterwards. A lock
    /// error or an access-denied error both return false with the system message.
    /// </summary>
    private static bool CanOpenExclusively(string path, out string errorMessage)
    {
        try
        {
            using var _ = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            errorMessage = string.Empty;
            return true;
        }
        catch (Exception ex)
            when (ex is IOException or UnauthorizedAccessException)
        {
            errorMessage = ex.Message;
            return false;
        }
    }

    private static string BuildConnectionString(string databasePath)
    {
        var builder = new SqlCeConnectionStringBuilder
        {
            DataSource = databasePath
        };
        return builder.ConnectionString;
    }

    private static RepairOption ToRepairOption(SqlCeRepairMode repairMode)
    {
        return repairMode switch
        {
            SqlCeRepairMode.DeleteCorruptedRows => RepairOption.DeleteCorruptedRows,
            SqlCeRepairMode.RecoverAllOrFail => RepairOption.RecoverAllOrFail,
            _ => RepairOption.RecoverAllPossibleRows
        };
    }

    /// <summary>
    /// Missing files are skipped, and deletion errors are swallowed so cleanup never hides the
    /// repair outcome.
    /// </summary>
    private static void DeleteTemporaryFile(string path)
    {
        try
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
        catch
        {
            // Best-effort cleanup only.
        }
    }

    /// <summary>
    /// Example: C:\x\content.sdf maps to C:\x\content.log, and content.repair-T.tmp.sdf maps to
    /// content.repair-T.tmp.log.
    /// </summary>
    private static string GetSidecarLogPath(string databasePath)
    {
        return Path.ChangeExtension(databasePath, ".log");
    }

    /// <summary>
    /// Example: if a.sdf exists, the method tries a-2.sdf, then a-3.sdf, up to a-999.sdf, and
    /// throws IOException if all of them are taken.
    /// </summary>
    private static string GetUniqueFilePath(string path)
    {
        if (!File.Exists(path))
        {
            return path;
        }

        var directory = Path.GetDirectoryName(path) ?? Environment.CurrentDirectory;
        var fileName = Path.GetFileNameWithoutExtension(path);
        var extension = Path.GetExtension(path);

        for (var index = 2; index < 1000; index++)
        {
            var candidate = Path.Combine(directory, $"{fileName}-{index}{extension}");
            if (!File.Exists(candidate))
            {
                return candidate;
            }
        }

        throw new IOException($"Es konnte kein freier Dateiname für '{path}' gefunden werden.");
    }

    /// <summary>
    /// Adds the full exception text, including the stack trace, only when verbose output was
    /// requested.
    /// </summary>
    private static void WriteVerboseException(
        Exception exception,
        bool verbose,
        Action<SqlCeRepairMessageKind, string> write)
    {
        if (verbose)
        {
            write(SqlCeRepairMessageKind.Verbose, exception.ToString());
        }
    }
}

public enum SqlCeRepairMode
{
    RecoverAllPossibleRows,
    DeleteCorruptedRows,
    RecoverAllOrFail
}

/// <summary>
/// The repair mode defaults to RecoverAllPossibleRows. Compaction runs unless SkipCompact is set.
/// </summary>
public sealed record SqlCeRepairOptions(string DatabasePath)
{
    public SqlCeRepairMode RepairMode { get; init; } = SqlCeRepairMode.RecoverAllPossibleRows;
    public bool SkipCompact { get; init; }
    public bool Verbose { get; init; }
}

public enum SqlCeRepairMessageKind
{
    Output,
    Error,
    Verbose,
    /// <summary>
    /// Detail is an alias with the same value as Verbose, so the two cannot be told apart.
    /// </summary>
    Detail = Verbose
}

public sealed record SqlCeRepairMessage(SqlCeRepairMessageKind Kind, string Text);

public sealed class SqlCeRepairResult
{
    private readonly List<SqlCeRepairMessage> messages = new();

    /// <summary>
    /// Starts at ExitCodeRepairFailed, so Success is false until a run explicitly reaches
    /// ExitCodeSuccess.
    /// </summary>
    public int ExitCode { get; internal set; } = SqlCeDatabaseRepairer.ExitCodeRepairFailed;
    public bool Success => ExitCode == SqlCeDatabaseRepairer.ExitCodeSuccess;
    public string? DatabasePath { get; internal set; }
    public string? BackupPath { get; internal set; }
    public string? BackupLogPath { get; internal set; }
    public IReadOnlyList<SqlCeRepairMessage> Messages => messages;

    internal void Add(SqlCeRepairMessage message) => messages.Add(message);
}
