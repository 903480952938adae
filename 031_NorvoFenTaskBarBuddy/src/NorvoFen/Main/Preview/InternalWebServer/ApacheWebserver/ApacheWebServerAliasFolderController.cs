/*
 * Lets a local Apache server serve a target folder through a local alias path. For each alias it
 * decides whether to keep the original path, use a directory junction, or use a local copy kept up
 * to date. CreateAliasOrFallback checks the target for non-ASCII characters and for cloud-sync
 * markers. It creates a junction or a mirror below a per-process base folder and records an
 * ApacheFolderMapping. SynchronizeForApacheRequest later refreshes every mirror whose source
 * contains a requested file, under a shared lock and a two-second debounce. Cleanup removes
 * junctions and the base folder; leftover base folders of processes that no longer run are deleted
 * whenever a new base folder is created.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Preview.InternalWebServer.ApacheWebserver;

/// <summary>
/// Holds per-instance state: the lazily created base folder, the junction and mapping lists, and
/// the time of the last user notification. SynchronizeForApacheRequest, the initial mirror sync and
/// the list snapshot in Cleanup take _mirrorSyncLock; the rest of the state is touched without it.
/// </summary>
internal sealed class ApacheWebServerAliasFolderController
{
    /// <summary>
    /// Base folder names are this prefix, then the process id, a dash, local ticks, a dash and a
    /// GUID. tryGetProcessIdFromBaseFolderName parses the id back out, so the process id must stay
    /// directly after the prefix and be followed by a dash.
    /// </summary>
    private const string baseFolderNamePrefix = "ZP-Apache-LocalFolders-";

    /// <summary>
    /// One budget of files and directories shared through a ref parameter across the whole
    /// recursive child scan. When it runs out, the scan reports that no cloud reparse point was
    /// found.
    /// </summary>
    private const int maxReparsePointInspectionEntryCount = 1000;

    /// <summary>
    /// Bit tested in Win32FindData.dwFileAttributes; dwReserved0 is read as a reparse tag only when
    /// this bit is set.
    /// </summary>
    private const uint fileAttributeReparsePoint = 0x00000400;

    /// <summary>
    /// Compared against a reparse tag only after ioReparseTagCloudMask has been applied, in
    /// isCloudReparseTag.
    /// </summary>
    private const uint ioReparseTagCloud = 0x9000001A;

    /// <summary>
    /// The mask clears bits 12 to 15, so tags that differ from ioReparseTagCloud only in those four
    /// bits also count as cloud. For example, 0x9000101A &amp; mask gives 0x9000001A, which
    /// matches.
    /// </summary>
    private const uint ioReparseTagCloudMask = 0xFFFF0FFF;

    /// <summary>
    /// FindFirstFile returns this handle value when it fails; getReparsePointInfo compares against
    /// it.
    /// </summary>
    private static readonly IntPtr invalidHandleValue = new IntPtr(-1);

    /// <summary>
    /// Minimum gap between two user notifications. Within it, notifyUserAboutMirrorProblem only
    /// writes a log line, whatever the message is.
    /// </summary>
    private static readonly TimeSpan mirrorProblemNotificationInterval = TimeSpan.FromMinutes(1);

    /// <summary>
    /// A request-triggered full sync of a mapping is skipped when its previous full sync finished
    /// less than this long ago; in that case only the requested file is handled. The initial sync
    /// with clean destination ignores this window.
    /// </summary>
    private static readonly TimeSpan requestMirrorSyncDebounce = TimeSpan.FromSeconds(2);

    /// <summary>
    /// Built once, on the first getCloudStorageMatch call, and shared by every instance. Sync roots
    /// registered after that point are not seen by this process.
    /// </summary>
    private static readonly Lazy<CloudSyncRoot[]> registeredCloudSyncRoots =
        new Lazy<CloudSyncRoot[]>(getRegisteredCloudSyncRoots);

    /// <summary>
    /// Appended to log lines so that messages from different instances can be told apart.
    /// </summary>
    private readonly string _description;

    /// <summary>
    /// Optional sink for user-facing messages. When null, no notifications are sent; exceptions it
    /// throws are logged and swallowed.
    /// </summary>
    private readonly Action<string>? _userNotification;

    /// <summary>
    /// Created on first use by getBaseFolderPath and reset to null by Cleanup, so the next alias
    /// after a Cleanup gets a fresh base folder. ensurePathBelowBaseFolder compares mirror
    /// destinations against this value.
    /// </summary>
    private DirectoryInfo? _baseFolderPath;

    /// <summary>
    /// Junctions this instance created. Cleanup deletes them in reverse order of creation.
    /// </summary>
    private readonly List<DirectoryInfo> _junctionFolderPaths = new List<DirectoryInfo>();

    /// <summary>
    /// Holds every junction and mirror alias. Request synchronization only considers entries whose
    /// Mode is Mirror.
    /// </summary>
    private readonly List<ApacheFolderMapping> _folderMappings = new List<ApacheFolderMapping>();

    /// <summary>
    /// Serialises mirror synchronization runs and the snapshot-and-clear step in Cleanup.
    /// </summary>
    private readonly object _mirrorSyncLock = new object();

    /// <summary>
    /// MinValue means the first notification always passes the interval check.
    /// </summary>
    private DateTime _lastMirrorProblemNotificationUtc = DateTime.MinValue;

    /// <summary>
    /// Used only by getReparsePointInfo, because the find data it returns carries the reparse tag
    /// in dwReserved0.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern IntPtr FindFirstFile(string lpFileName, out Win32FindData lpFindFileData);

    /// <summary>
    /// Closes the handle that FindFirstFile returned; getReparsePointInfo calls it in a finally
    /// block.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool FindClose(IntPtr hFindFile);

    /// <summary>
    /// Does no file-system work; the base folder appears only when the first alias that needs it is
    /// created.
    /// </summary>
    public ApacheWebServerAliasFolderController(string description,
                                               Action<string>? userNotification = null)
    {
        _description = description;
        _userNotification = userNotification;
    }

    /// <summary>
    /// Returns the path Apache should use for aliasName. An empty target, or a target with no
    /// reason to alias, is returned unchanged. Cloud targets get a mirror path, and targets whose
    /// only issue is non-ASCII get a junction path. Both helpers return the original string when
    /// they fail. Example: "C:\Projekte\Zoë\" is trimmed to "C:\Projekte\Zoë", has a non-ASCII 'ë',
    /// and with no cloud match becomes a junction at base\aliasName.
    /// </summary>
    public string CreateAliasOrFallback(string aliasName,
                                        string targetFolderPath)
    {
        LogAndTraceHelper.LogInfo(
            $"[Apache alias] Checking alias '{aliasName}' for target '{targetFolderPath}' ({_description}).");

        // Blank targets return before any base folder is created.
        if (string.IsNullOrWhiteSpace(targetFolderPath))
        {
            LogAndTraceHelper.LogInfo(
                $"[Apache alias] No target folder path for alias '{aliasName}'. Keeping original value ({_description}).");
            return targetFolderPath;
        }

        // Trailing separators are removed so that path comparisons and mklink all see one form.
        // The untrimmed argument is what every fallback returns.
        string normalizedTargetFolderPath =
            targetFolderPath.TrimEnd('\\', '/');

        bool containsNonAsciiCharacter =
            containsNonAscii(normalizedTargetFolderPath);

        // Registered sync roots are tried first, then known provider names among the path
        // segments.
        CloudStorageMatch? cloudStorageMatch =
            getCloudStorageMatch(normalizedTargetFolderPath);

        string? cloudStorageProviderName =
            cloudStorageMatch?.ProviderName;

        bool containsCloudStoragePath =
            cloudStorageMatch != null;

        // The child scan runs only when no sync root or segment matched. A match already forces a
        // mirror, and the scan can cost up to maxReparsePointInspectionEntryCount entries.
        bool containsCloudReparsePointPath =
            containsCloudReparsePoint(
                normalizedTargetFolderPath,
                inspectChildren: !containsCloudStoragePath);

        // Any one of the three reasons is enough to require an alias.
        bool aliasRequired =
            containsNonAsciiCharacter ||
            containsCloudReparsePointPath ||
            containsCloudStoragePath;

        LogAndTraceHelper.LogInfo(
            $"[Apache alias] Decision for alias '{aliasName}' and target '{normalizedTargetFolderPath}': " +
            $"contains non-ASCII = {containsNonAsciiCharacter}, contains cloud reparse point = {containsCloudReparsePointPath}, " +
            $"contains cloud storage path = {containsCloudStoragePath} ({cloudStorageProviderName ?? "none"}, " +
            $"source = {cloudStorageMatch?.Source ?? "none"}, root = {cloudStorageMatch?.RootFolderPath ?? "none"}), " +
            $"alias required = {aliasRequired} ({_description}).");

        if (!aliasRequired)
        {
            LogAndTraceHelper.LogInfo(
                $"[Apache alias] Keeping original path '{targetFolderPath}' for alias '{aliasName}' ({_description}).");
            return targetFolderPath;
        }

        // The cloud check comes before the non-ASCII check, so a path with both gets a mirror. A
        // junction would still lead Apache into the same cloud folder.
        if (containsCloudReparsePointPath || containsCloudStoragePath)
        {
            LogAndTraceHelper.LogInfo(
                $"[Apache alias] Using local mirror for alias '{aliasName}' because target '{normalizedTargetFolderPath}' " +
                $"contains cloud reparse point = {containsCloudReparsePointPath} and cloud storage provider = '{cloudStorageProviderName ?? "none"}' ({_description}).");

            return createMirrorOrFallback(
                aliasName,
                targetFolderPath,
                normalizedTargetFolderPath);
        }

        // Reached only when non-ASCII characters are the sole reason for the alias.
        return createJunctionOrFallback(
            aliasName,
            targetFolderPath,
            normalizedTargetFolderPath);
    }

    /// <summary>
    /// Called with a requested file's path in the original source tree. The lock is held for the
    /// whole loop, so concurrent requests wait. Each matching mirror is synced without cleaning. A
    /// failure in one mapping is reported and the loop continues with the next.
    /// </summary>
    public void SynchronizeForApacheRequest(string sourceFilePath)
    {
        LogAndTraceHelper.LogInfo(
            $"[Apache mirror] Request synchronization check for source file '{sourceFilePath}' ({_description}).");

        if (string.IsNullOrWhiteSpace(sourceFilePath))
        {
            LogAndTraceHelper.LogInfo(
                $"[Apache mirror] No source file path for request synchronization ({_description}).");
            return;
        }

        lock (_mirrorSyncLock)
        {
            // getMatchingMirrorMappings is a lazy iterator over _folderMappings, so it is
            // materialised here, inside the lock.
            ApacheFolderMapping[] matchingMirrorMappings =
                getMatchingMirrorMappings(sourceFilePath)
                    .ToArray();

            if (matchingMirrorMappings.Length == 0)
            {
                LogAndTraceHelper.LogInfo(
                    $"[Apache mirror] No mirror mapping found for request source file '{sourceFilePath}' ({_description}).");
                return;
            }

            // Nested or overlapping source folders can match several mappings; each one of them is
            // synced.
            foreach (ApacheFolderMapping mapping in matchingMirrorMappings)
            {
                try
                {
                    synchronizeMirrorFolder(
                        mapping,
                        cleanDestination: false,
                        reason: $"request source file '{sourceFilePath}'",
                        prioritySourceFilePath: sourceFilePath);
                }
                catch (Exception exception)
                {
                    // Destination-side exceptions are only logged; any other exception also
                    // notifies the user.
                    handleMirrorSynchronizationFailure(
                        mapping,
                        exception,
                        reason: $"request source file '{sourceFilePath}'");
                }
            }
        }
    }

    /// <summary>
    /// Builds base\aliasName and registers the mapping before the first sync, so later requests can
    /// retry a failed sync. It then runs a clean full sync. On failure it tries to keep an empty or
    /// partial mirror folder so Apache stays off the cloud path. Only if that also fails does it
    /// remove the mapping and return the original path. Two calls with the same aliasName share one
    /// folder, and the second clean sync deletes the first one's content.
    /// </summary>
    private string createMirrorOrFallback(string aliasName,
                                          string targetFolderPath,
                                          string normalizedTargetFolderPath)
    {
        // Declared outside the try so the catch knows how far creation got. A null
        // mirrorFolderPath means the base folder could not be obtained.
        ApacheFolderMapping? mirrorMapping = null;
        DirectoryInfo? mirrorFolderPath = null;

        try
        {
            DirectoryInfo baseFolderPath = getBaseFolderPath();

            mirrorFolderPath =
                new DirectoryInfo(
                    Path.Combine(
                        baseFolderPath.FullName,
                        aliasName));

            LogAndTraceHelper.LogInfo(
                $"[Apache mirror] Creating local mirror folder '{mirrorFolderPath.FullName}' for target '{normalizedTargetFolderPath}' " +
                $"below base folder '{baseFolderPath.FullName}' ({_description}).");

            mirrorMapping =
                new ApacheFolderMapping(
                    aliasName,
                    normalizedTargetFolderPath,
                    mirrorFolderPath.FullName,
                    ApacheFolderMappingMode.Mirror);

            // Added before syncing so the mapping survives a failed sync; request synchronization
            // then retries it.
            _folderMappings.Add(mirrorMapping);

            // Prevents a request sync of this mapping from running at the same time as the clean
            // copy.
            lock (_mirrorSyncLock)
            {
                synchronizeMirrorFolder(
                    mirrorMapping,
                    cleanDestination: true,
                    reason: "initial mirror creation",
                    prioritySourceFilePath: null);
            }

            LogAndTraceHelper.LogInfo(
                $"[Apache mirror] Created local mirror folder '{mirrorFolderPath.FullName}' for '{normalizedTargetFolderPath}' ({_description}).");

            return mirrorFolderPath.FullName;
        }
        catch (Exception exception)
        {
            // Destination exceptions, or a failure before any mirror path existed, get the "local
            // folder unavailable" text. Source-side failures get the text asking the user to check
            // cloud synchronization.
            string userMessage =
                exception is ApacheMirrorDestinationException ||
                mirrorFolderPath == null
                    ? createMirrorUnavailableFallbackMessage(normalizedTargetFolderPath)
                    : createMirrorFailureMessage(normalizedTargetFolderPath);

            LogAndTraceHelper.LogWarn(
                exception,
                userMessage +
                $" Keeping Apache on the local mirror path if possible instead of falling back to the original cloud path ({_description}).");

            // The folder is returned even if it is incomplete. LastSynchronizationUtc is set only
            // after a finished walk, so it stays MinValue after a thrown sync, and the next
            // request is not debounced.
            if (mirrorFolderPath != null)
            {
                try
                {
                    Directory.CreateDirectory(
                        mirrorFolderPath.FullName);

                    // The mapping is null here only if the exception came before it was
                    // registered; it is then registered now.
                    if (mirrorMapping == null)
                    {
                        mirrorMapping =
                            new ApacheFolderMapping(
                                aliasName,
                                normalizedTargetFolderPath,
                                mirrorFolderPath.FullName,
                                ApacheFolderMappingMode.Mirror);

                        _folderMappings.Add(mirrorMapping);
                    }

                    LogAndTraceHelper.LogWarn(
                        $"[Apache mirror] Returning incomplete local mirror folder '{mirrorFolderPath.FullName}' for alias '{aliasName}' " +
                        $"after synchronization failure. Future requests will retry synchronization ({_description}).");

                    notifyUserAboutMirrorProblem(
                        userMessage);

                    return mirrorFolderPath.FullName;
                }
                catch (Exception folderException)
                {
                    LogAndTraceHelper.LogWarn(
                        folderException,
                        $"Could not keep incomplete Apache mirror folder '{mirrorFolderPath.FullName}' after synchronization failure ({_description}).");
                }
            }

            // The mapping is dropped so requests stop syncing into a folder that could not be
            // kept.
            if (mirrorMapping != null)
            {
                _folderMappings.Remove(mirrorMapping);
            }

            // This path always uses the "unavailable" text and notifies the user, subject to the
            // one-minute interval.
            string fallbackMessage =
                createMirrorUnavailableFallbackMessage(normalizedTargetFolderPath);

            LogAndTraceHelper.LogWarn(
                exception,
                $"{fallbackMessage} Falling back to original target path '{targetFolderPath}' ({_description}).");

            notifyUserAboutMirrorProblem(
                fallbackMessage);

            return targetFolderPath;
        }
    }

    /// <summary>
    /// Links base\aliasName to the target and records it in both lists, but only after
    /// createJunction has verified the result. Any exception, including failure to get the base
    /// folder, returns the original path with a log line and no user notification.
    /// </summary>
    private string createJunctionOrFallback(string aliasName,
                                            string targetFolderPath,
                                            string normalizedTargetFolderPath)
    {
        try
        {
            DirectoryInfo baseFolderPath =
                getBaseFolderPath();

            DirectoryInfo aliasFolderPath =
                new DirectoryInfo(
                    Path.Combine(
                        baseFolderPath.FullName,
                        aliasName));

            LogAndTraceHelper.LogInfo(
                $"[Apache alias] Creating alias folder '{aliasFolderPath.FullName}' for target '{normalizedTargetFolderPath}' " +
                $"below base folder '{baseFolderPath.FullName}' ({_description}).");

            createJunction(
                aliasFolderPath,
                normalizedTargetFolderPath);

            // The junction list drives deletion in Cleanup. The Junction-mode mapping is skipped
            // by request synchronization.
            _junctionFolderPaths.Add(aliasFolderPath);

            _folderMappings.Add(
                new ApacheFolderMapping(
                    aliasName,
                    normalizedTargetFolderPath,
                    aliasFolderPath.FullName,
                    ApacheFolderMappingMode.Junction));

            LogAndTraceHelper.LogInfo(
                $"Created Apache alias folder '{aliasFolderPath.FullName}' for '{normalizedTargetFolderPath}' ({_description}).");

            return aliasFolderPath.FullName;
        }
        catch (Exception exception)
        {
            LogAndTraceHelper.LogWarn(
                exception,
                $"Could not create Apache alias folder for '{normalizedTargetFolderPath}' ({_description}). Falling back to original path.");

            return targetFolderPath;
        }
    }

    /// <summary>
    /// Takes a snapshot of the lists and clears them under the lock, then deletes outside it.
    /// Junctions are removed newest first, before the base folder. deleteBaseFolderSafely also
    /// removes any remaining reparse directories without recursing into their targets. A second
    /// call finds empty lists and a null base folder, and only logs.
    /// </summary>
    public void Cleanup()
    {
        DirectoryInfo[] junctionFolderPathsSnapshot;
        int numberOfMappings;
        DirectoryInfo? baseFolderPathSnapshot;

        lock (_mirrorSyncLock)
        {
            junctionFolderPathsSnapshot =
                _junctionFolderPaths
                    .AsEnumerable()
                    .Reverse()
                    .ToArray();

            numberOfMappings =
                _folderMappings.Count;

            _junctionFolderPaths.Clear();
            _folderMappings.Clear();

            // Reads and nulls the field in one step, so only one caller gets the folder to delete.
            baseFolderPathSnapshot =
                Interlocked.Exchange(
                    ref _baseFolderPath,
                    null);
        }

        LogAndTraceHelper.LogInfo(
            $"[Apache alias] Cleaning up {junctionFolderPathsSnapshot.Length} alias folder(s) and {numberOfMappings} mapping(s) ({_description}).");

        // deleteJunction logs its own failures and never throws, so every junction is attempted.
        foreach (DirectoryInfo junctionFolderPath in junctionFolderPathsSnapshot)
        {
            deleteJunction(
                junctionFolderPath);
        }

        if (baseFolderPathSnapshot == null)
        {
            LogAndTraceHelper.LogInfo(
                $"[Apache alias] No alias base folder to delete ({_description}).");
            return;
        }

        // A failure here is only logged. The folder name still carries this process id, so a later
        // process's orphan cleanup removes it once this process has ended.
        try
        {
            if (Directory.Exists(baseFolderPathSnapshot.FullName))
            {
                LogAndTraceHelper.LogInfo(
                    $"[Apache alias] Deleting alias base folder '{baseFolderPathSnapshot.FullName}' ({_description}).");

                deleteBaseFolderSafely(
                    baseFolderPathSnapshot);
            }
            else
            {
                LogAndTraceHelper.LogInfo(
                    $"[Apache alias] Alias base folder '{baseFolderPathSnapshot.FullName}' does not exist ({_description}).");
            }
        }
        catch (Exception exception)
        {
            LogAndTraceHelper.LogWarn(
                exception,
                $"Could not delete Apache alias base folder '{baseFolderPathSnapshot.FullName}'.");
        }
    }

    /// <summary>
    /// Caches the first successful result. A throw from createBaseFolderPath leaves the field null,
    /// so the next alias tries again.
    /// </summary>
    private DirectoryInfo getBaseFolderPath()
    {
        if (_baseFolderPath != null)
        {
            return _baseFolderPath;
        }

        _baseFolderPath =
            createBaseFolderPath();

        return _baseFolderPath;
    }

    /// <summary>
    /// Builds one unique folder name from the process id, local ticks and a GUID, then tries each
    /// candidate root in turn. Before trying a root, it removes orphaned folders there. The first
    /// root where creation succeeds wins; if all fail, an IOException wraps the last failure.
    /// </summary>
    private static DirectoryInfo createBaseFolderPath()
    {
        string folderName =
            $"{baseFolderNamePrefix}{Environment.ProcessId}-{DateTime.Now.Ticks}-{Guid.NewGuid():N}";

        string programDataRootFolderPath =
            Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                @"NorvoFen\ApacheLocalFolders");

        // When PUBLIC is unset or blank, that candidate is dropped by the filter below.
        string? publicRootFolderPath =
            Environment.GetEnvironmentVariable("PUBLIC");

        string? publicUsersRootFolderPath =
            string.IsNullOrWhiteSpace(publicRootFolderPath)
                ? null
                : Path.Combine(publicRootFolderPath, @"NorvoFen\ApacheLocalFolders");

        // Blank entries and case-insensitive duplicates are removed. OrderBy is stable, so roots
        // without non-ASCII characters come first in their original order. Example: if the
        // ProgramData path contains 'é' and the PUBLIC path does not, PUBLIC is tried first, since
        // a non-ASCII base would reintroduce the condition that made aliasing necessary.
        string[] candidateRootFolderPaths =
            new[]
            {
                programDataRootFolderPath,
                publicUsersRootFolderPath,
                Path.Combine(Path.GetTempPath(), @"NorvoFen\ApacheLocalFolders")
            }
            .Where(path => !string.IsNullOrWhiteSpace(path))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .OrderBy(path => containsNonAscii(path!) ? 1 : 0)
            .ToArray()!;

        LogAndTraceHelper.LogInfo(
            $"[Apache alias] Candidate alias base folders: {string.Join("; ", candidateRootFolderPaths)}.");

        Exception? lastException = null;

        foreach (string rootFolderPath in candidateRootFolderPaths)
        {
            try
            {
                LogAndTraceHelper.LogInfo(
                    $"[Apache alias] Trying alias base folder below '{rootFolderPath}'.");

                // Catches and logs all of its own exceptions, so a cleanup problem never stops a
                // root from being tried.
                cleanupOrphanedBaseFolders(
                    rootFolderPath);

                DirectoryInfo folderPath =
                    new DirectoryInfo(
                        Path.Combine(
                            rootFolderPath,
                            folderName));

                // Create also succeeds on an existing folder; the uniqueness comes from the name
                // alone.
                folderPath.Create();

                LogAndTraceHelper.LogInfo(
                    $"[Apache alias] Created alias base folder '{folderPath.FullName}'.");

                return folderPath;
            }
            catch (Exception exception)
            {
                lastException = exception;

                LogAndTraceHelper.LogWarn(
                    exception,
                    $"Could not create Apache alias base folder below '{rootFolderPath}'.");
            }
        }

        throw new IOException(
            "Could not create an Apache alias base folder.",
            lastException);
    }

    /// <summary>
    /// Inspects only direct children whose names start with the prefix. A missing root does
    /// nothing, and each folder's failure is logged without stopping the others.
    /// </summary>
    private static void cleanupOrphanedBaseFolders(string candidateRootFolderPath)
    {
        try
        {
            DirectoryInfo rootFolderPath =
                new DirectoryInfo(candidateRootFolderPath);

            if (!rootFolderPath.Exists)
            {
                return;
            }

            foreach (DirectoryInfo folderPath in
                     rootFolderPath.EnumerateDirectories($"{baseFolderNamePrefix}*"))
            {
                try
                {
                    cleanupOrphanedBaseFolder(folderPath);
                }
                catch (Exception exception)
                {
                    LogAndTraceHelper.LogWarn(
                        exception,
                        $"Could not clean up orphaned Apache local folder '{folderPath.FullName}'.");
                }
            }
        }
        catch (Exception exception)
        {
            LogAndTraceHelper.LogWarn(
                exception,
                $"Could not clean up orphaned Apache local folders below '{candidateRootFolderPath}'.");
        }
    }

    /// <summary>
    /// Folders whose name does not yield a process id, or whose process is still running, are left
    /// alone. That includes this process's own folders.
    /// </summary>
    private static void cleanupOrphanedBaseFolder(DirectoryInfo folderPath)
    {
        if (!tryGetProcessIdFromBaseFolderName(
                folderPath.Name,
                out int processId))
        {
            return;
        }

        if (isProcessRunning(processId))
        {
            return;
        }

        LogAndTraceHelper.LogInfo(
            $"[Apache alias] Deleting orphaned Apache local folder '{folderPath.FullName}' for no longer running process {processId}.");

        deleteBaseFolderSafely(folderPath);
    }

    /// <summary>
    /// Example: prefix + "1234-638…-…" gives the suffix "1234-638…-…". The dash is at index 4, so
    /// the text is "1234" and the id is 1234. An index of -1 (no dash) or 0 (empty id) returns
    /// false with processId 0.
    /// </summary>
    private static bool tryGetProcessIdFromBaseFolderName(string folderName,
                                                          out int processId)
    {
        processId = 0;

        if (!folderName.StartsWith(
                baseFolderNamePrefix,
                StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        string suffix =
            folderName.Substring(
                baseFolderNamePrefix.Length);

        int processIdEndIndex =
            suffix.IndexOf('-');

        if (processIdEndIndex <= 0)
        {
            return false;
        }

        string processIdText =
            suffix.Substring(
                0,
                processIdEndIndex);

        return int.TryParse(
            processIdText,
            out processId);
    }

    /// <summary>
    /// Any exception from the lookup or from HasExited counts as "not running", so the caller
    /// deletes that folder.
    /// </summary>
    private static bool isProcessRunning(int processId)
    {
        try
        {
            using (Process process =
                   Process.GetProcessById(processId))
            {
                return !process.HasExited;
            }
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Lazy iterator that yields Mirror mappings whose source folder equals or contains the
    /// requested path. A blank path yields nothing. Every mapping compared is logged.
    /// </summary>
    private IEnumerable<ApacheFolderMapping> getMatchingMirrorMappings(string sourceFilePath)
    {
        string? fullSourceFilePath =
            normalizeFullPath(sourceFilePath);

        if (fullSourceFilePath == null)
        {
            yield break;
        }

        foreach (ApacheFolderMapping mapping in _folderMappings)
        {
            LogAndTraceHelper.LogInfo(
                $"[Apache mirror] Comparing request source '{fullSourceFilePath}' with mapping '{mapping.AliasName}' " +
                $"source root '{mapping.SourceFolderPath}' mode '{mapping.Mode}' ({_description}).");

            if (mapping.Mode != ApacheFolderMappingMode.Mirror)
            {
                continue;
            }

            if (!isPathBelowOrEqual(fullSourceFilePath, mapping.SourceFolderPath))
            {
                continue;
            }

            yield return mapping;
        }
    }

    /// <summary>
    /// Steps: a request sync inside the debounce window handles only the priority file. A missing
    /// source gets an empty destination and no timestamp, and existing mirror content is left
    /// untouched. A clean sync checks the destination is below the base folder and deletes it. Then
    /// the destination is checked again, created, walked recursively, timestamped and evaluated.
    /// Only destination setup errors are thrown, as ApacheMirrorDestinationException or
    /// IOException; errors per entry are counted.
    /// </summary>
    private void synchronizeMirrorFolder(ApacheFolderMapping mapping,
                                 bool cleanDestination,
                                 string reason,
                                 string? prioritySourceFilePath = null)
    {
        DateTime now = DateTime.UtcNow;

        // Example: a full sync finished at 10:00:00.0 and a request arrives at 10:00:01.5. 1.5 s
        // is under 2 s, so only the requested file is handled; a request at 10:00:02.5 runs a full
        // sync. The stamp is set when a run ends, so a long run starts its window at its end.
        if (!cleanDestination &&
            now - mapping.LastSynchronizationUtc < requestMirrorSyncDebounce)
        {
            LogAndTraceHelper.LogInfo(
                $"[Apache mirror] Skipping synchronization for alias '{mapping.AliasName}' because the last synchronization " +
                $"ran at {mapping.LastSynchronizationUtc:O}, debounce = {requestMirrorSyncDebounce.TotalSeconds:0.###} seconds, " +
                $"reason = {reason} ({_description}).");

            synchronizePrioritySourceFileIfNeeded(
                mapping,
                prioritySourceFilePath,
                reason);

            return;
        }

        Stopwatch stopwatch =
            Stopwatch.StartNew();

        DirectoryInfo sourceFolderPath =
            new DirectoryInfo(
                mapping.SourceFolderPath);

        DirectoryInfo destinationFolderPath =
            new DirectoryInfo(
                mapping.ApacheFolderPath);

        LogAndTraceHelper.LogInfo(
            $"[Apache mirror] Starting synchronization for alias '{mapping.AliasName}' because of {reason}. " +
            $"Source = '{sourceFolderPath.FullName}', destination = '{destinationFolderPath.FullName}', " +
            $"clean destination = {cleanDestination} ({_description}).");

        ApacheMirrorSyncResult result;

        // The timestamp is not updated here, so every later request retries the full sync until
        // the source exists.
        if (!sourceFolderPath.Exists)
        {
            LogAndTraceHelper.LogWarn(
                $"[Apache mirror] Source folder '{sourceFolderPath.FullName}' does not exist. " +
                $"Creating empty mirror '{destinationFolderPath.FullName}' ({_description}).");

            try
            {
                destinationFolderPath.Create();
            }
            catch (Exception exception)
            {
                throw new ApacheMirrorDestinationException(
                    $"Could not create empty Apache mirror destination folder '{destinationFolderPath.FullName}'.",
                    exception);
            }

            return;
        }

        // Deletion happens only after confirming the destination lies within the current base
        // folder. That guard throws a plain IOException, which callers treat as a non-destination
        // failure.
        if (cleanDestination &&
            destinationFolderPath.Exists)
        {
            ensurePathBelowBaseFolder(
                destinationFolderPath);

            LogAndTraceHelper.LogInfo(
                $"[Apache mirror] Deleting existing mirror folder '{destinationFolderPath.FullName}' before full synchronization.");

            try
            {
                // Reparse subfolders inside the mirror are removed without following them.
                deleteBaseFolderSafely(
                    destinationFolderPath);
            }
            catch (Exception exception)
            {
                throw new ApacheMirrorDestinationException(
                    $"Could not delete existing Apache mirror folder '{destinationFolderPath.FullName}' before full synchronization.",
                    exception);
            }
        }

        // Checked again on every run, because this is the only guard before writing into the
        // destination.
        ensurePathBelowBaseFolder(
            destinationFolderPath);

        try
        {
            destinationFolderPath.Create();
        }
        catch (Exception exception)
        {
            throw new ApacheMirrorDestinationException(
                $"Could not create Apache mirror destination folder '{destinationFolderPath.FullName}'.",
                exception);
        }

        // Per-entry problems are counted in the result rather than thrown.
        result =
            synchronizeDirectory(
                sourceFolderPath,
                destinationFolderPath);

        // Stamped only after a walk has finished, even if that walk counted failures.
        mapping.LastSynchronizationUtc =
            DateTime.UtcNow;

        LogAndTraceHelper.LogInfo(
            $"[Apache mirror] Finished synchronization for alias '{mapping.AliasName}' in {stopwatch.Elapsed.TotalSeconds:0.###} seconds. " +
            $"Directories scanned = {result.DirectoriesScanned}, directories created = {result.DirectoriesCreated}, " +
            $"directories deleted = {result.DirectoriesDeleted}, directories preserved = {result.DirectoriesPreserved}, " +
            $"files scanned = {result.FilesScanned}, files copied = {result.FilesCopied}, files deleted = {result.FilesDeleted}, " +
            $"source read failures = {result.SourceReadFailures}, destination write failures = {result.DestinationWriteFailures}, " +
            $"destination delete failures = {result.DestinationDeleteFailures}, " +
            $"bytes copied = {result.BytesCopied} " +
            $"({_description}).");

        // Source read failures notify the user; destination failures are only logged.
        handleMirrorSynchronizationResult(
            mapping,
            result,
            reason);
    }

    /// <summary>
    /// Gives each run a fresh set of counters that the recursive overload fills in.
    /// </summary>
    private ApacheMirrorSyncResult synchronizeDirectory(DirectoryInfo sourceFolderPath,
                                                        DirectoryInfo destinationFolderPath)
    {
        ApacheMirrorSyncResult result =
            new ApacheMirrorSyncResult();

        synchronizeDirectory(
            sourceFolderPath,
            destinationFolderPath,
            result);

        return result;
    }

    /// <summary>
    /// Per directory: ensure the destination exists, list the source, copy files, recurse into
    /// subfolders, then delete stale destination entries. If the destination cannot be created or
    /// the source cannot be listed, the method returns before deleting anything, so a source read
    /// problem never empties that part of the mirror.
    /// </summary>
    private void synchronizeDirectory(DirectoryInfo sourceFolderPath,
                                      DirectoryInfo destinationFolderPath,
                                      ApacheMirrorSyncResult result)
    {
        result.DirectoriesScanned++;

        if (!destinationFolderPath.Exists)
        {
            try
            {
                destinationFolderPath.Create();
                result.DirectoriesCreated++;

                LogAndTraceHelper.LogInfo(
                    $"[Apache mirror] Created mirror directory '{destinationFolderPath.FullName}' for source directory '{sourceFolderPath.FullName}'.");
            }
            catch (Exception exception)
            {
                result.DestinationWriteFailures++;

                LogAndTraceHelper.LogWarn(
                    exception,
                    $"Could not create Apache mirror directory '{destinationFolderPath.FullName}' for source directory '{sourceFolderPath.FullName}'.");

                return;
            }
        }

        FileInfo[] sourceFiles;
        DirectoryInfo[] sourceSubFolders;

        try
        {
            // Both listings are materialised first, so a listing error surfaces here and is
            // counted once as a source read failure.
            sourceFiles =
                sourceFolderPath.EnumerateFiles()
                    .ToArray();

            sourceSubFolders =
                sourceFolderPath.EnumerateDirectories()
                    .ToArray();
        }
        catch (Exception exception)
        {
            result.SourceReadFailures++;

            LogAndTraceHelper.LogWarn(
                exception,
                $"Could not enumerate Apache mirror source directory '{sourceFolderPath.FullName}'.");

            return;
        }

        // Names are compared ignoring case, so a destination entry whose name differs from the
        // source only in case counts as present and is kept.
        HashSet<string> sourceFileNames =
            sourceFiles
                .Select(file => file.Name)
                .ToHashSet(StringComparer.OrdinalIgnoreCase);

        HashSet<string> sourceSubFolderNames =
            sourceSubFolders
                .Select(folder => folder.Name)
                .ToHashSet(StringComparer.OrdinalIgnoreCase);

        foreach (FileInfo sourceFile in sourceFiles)
        {
            FileInfo destinationFile =
                new FileInfo(
                    Path.Combine(
                        destinationFolderPath.FullName,
                        sourceFile.Name));

            synchronizeMirrorFile(
                sourceFile,
                destinationFile,
                result);
        }

        // Recursion depth follows the source tree. An exception escaping a subtree counts as one
        // source read failure, and the sibling folders continue.
        foreach (DirectoryInfo sourceSubFolder in sourceSubFolders)
        {
            DirectoryInfo destinationSubFolder =
                new DirectoryInfo(
                    Path.Combine(
                        destinationFolderPath.FullName,
                        sourceSubFolder.Name));

            try
            {
                synchronizeDirectory(
                    sourceSubFolder,
                    destinationSubFolder,
                    result);
            }
            catch (Exception exception)
            {
                result.SourceReadFailures++;

                LogAndTraceHelper.LogWarn(
                    exception,
                    $"Could not synchronize Apache mirror source directory '{sourceSubFolder.FullName}'.");
            }
        }

        // Runs even when some files or subfolders failed, using the complete source listing taken
        // above.
        deleteDestinationEntriesMissingInSource(
            destinationFolderPath,
            sourceFileNames,
            sourceSubFolderNames,
            result);
    }

    /// <summary>
    /// Deletes destination files and folders whose names are absent from the source sets, except
    /// folders kept by shouldPreserveGeneratedMirrorDirectory. If the destination cannot be listed,
    /// that counts as one delete failure and nothing is deleted.
    /// </summary>
    private static void deleteDestinationEntriesMissingInSource(DirectoryInfo destinationFolderPath,
                                                                HashSet<string> sourceFileNames,
                                                                HashSet<string> sourceSubFolderNames,
                                                                ApacheMirrorSyncResult result)
    {
        FileInfo[] destinationFiles;
        DirectoryInfo[] destinationSubFolders;

        try
        {
            destinationFiles =
                destinationFolderPath.EnumerateFiles()
                    .ToArray();

            destinationSubFolders =
                destinationFolderPath.EnumerateDirectories()
                    .ToArray();
        }
        catch (Exception exception)
        {
            result.DestinationDeleteFailures++;

            LogAndTraceHelper.LogWarn(
                exception,
                $"Could not enumerate Apache mirror destination directory '{destinationFolderPath.FullName}' for stale-entry deletion.");

            return;
        }

        foreach (FileInfo destinationFile in destinationFiles)
        {
            if (sourceFileNames.Contains(destinationFile.Name))
            {
                continue;
            }

            try
            {
                // Resetting attributes clears read-only, which would otherwise make the delete
                // fail.
                File.SetAttributes(
                    destinationFile.FullName,
                    FileAttributes.Normal);

                destinationFile.Delete();
                result.FilesDeleted++;

                LogAndTraceHelper.LogInfo(
                    $"[Apache mirror] Deleted stale mirror file '{destinationFile.FullName}' because it no longer exists in the source folder.");
            }
            catch (Exception exception)
            {
                result.DestinationDeleteFailures++;

                LogAndTraceHelper.LogWarn(
                    exception,
                    $"Could not delete stale Apache mirror file '{destinationFile.FullName}'.");
            }
        }

        foreach (DirectoryInfo destinationSubFolder in destinationSubFolders)
        {
            if (sourceSubFolderNames.Contains(destinationSubFolder.Name))
            {
                continue;
            }

            // Because this runs at every level, a folder with the preserved name survives at any
            // depth even though the source has no such folder.
            if (shouldPreserveGeneratedMirrorDirectory(destinationSubFolder))
            {
                result.DirectoriesPreserved++;

                LogAndTraceHelper.LogInfo(
                    $"[Apache mirror] Preserving generated mirror directory '{destinationSubFolder.FullName}'.");

                continue;
            }

            try
            {
                deleteBaseFolderSafely(
                    destinationSubFolder);

                result.DirectoriesDeleted++;

                LogAndTraceHelper.LogInfo(
                    $"[Apache mirror] Deleted stale mirror directory '{destinationSubFolder.FullName}' because it no longer exists in the source folder.");
            }
            catch (Exception exception)
            {
                result.DestinationDeleteFailures++;

                LogAndTraceHelper.LogWarn(
                    exception,
                    $"Could not delete stale Apache mirror directory '{destinationSubFolder.FullName}'.");
            }
        }
    }

    /// <summary>
    /// Matches the exact name ignoring case: "_Extracted" is kept, but "_extracted2" is not.
    /// </summary>
    private static bool shouldPreserveGeneratedMirrorDirectory(DirectoryInfo destinationFolderPath)
    {
        return destinationFolderPath.Name.Equals(
            "_extracted",
            StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Handles exceptions thrown out of synchronizeMirrorFolder during request synchronization.
    /// </summary>
    private void handleMirrorSynchronizationFailure(ApacheFolderMapping mapping,
                                                    Exception exception,
                                                    string reason)
    {
        // Destination exceptions are local disk problems, so no user message about cloud
        // synchronization is sent.
        if (exception is ApacheMirrorDestinationException)
        {
            LogAndTraceHelper.LogWarn(
                exception,
                $"[Apache mirror] Local destination synchronization problem for alias '{mapping.AliasName}' because of {reason}. " +
                $"No cloud synchronization notification is shown ({_description}).");

            return;
        }

        string userMessage =
            createMirrorFailureMessage(
                mapping.SourceFolderPath);

        LogAndTraceHelper.LogWarn(
            exception,
            $"{userMessage} Synchronization failed for alias '{mapping.AliasName}' because of {reason} ({_description}).");

        notifyUserAboutMirrorProblem(
            userMessage);
    }

    /// <summary>
    /// The two checks are independent; a run with both kinds of failure logs both and notifies once
    /// for the source side.
    /// </summary>
    private void handleMirrorSynchronizationResult(ApacheFolderMapping mapping,
                                                   ApacheMirrorSyncResult result,
                                                   string reason)
    {
        if (result.SourceReadFailures > 0)
        {
            string userMessage =
                createMirrorFailureMessage(
                    mapping.SourceFolderPath);

            LogAndTraceHelper.LogWarn(
                $"{userMessage} Synchronization finished with {result.SourceReadFailures} source read failure(s) " +
                $"for alias '{mapping.AliasName}' because of {reason} ({_description}).");

            notifyUserAboutMirrorProblem(
                userMessage);
        }

        if (result.DestinationWriteFailures > 0 ||
            result.DestinationDeleteFailures > 0)
        {
            LogAndTraceHelper.LogWarn(
                $"[Apache mirror] Synchronization for alias '{mapping.AliasName}' finished with local destination issue(s): " +
                $"destination write failures = {result.DestinationWriteFailures}, destination delete failures = {result.DestinationDeleteFailures}. " +
                $"No cloud synchronization notification is shown ({_description}).");
        }
    }

    /// <summary>
    /// Runs when the full sync is debounced, copying or deleting only the requested file. A null
    /// relative path means the file lies outside the source; "." means the request named the source
    /// root itself.
    /// </summary>
    private void synchronizePrioritySourceFileIfNeeded(ApacheFolderMapping mapping,
                                                       string? prioritySourceFilePath,
                                                       string reason)
    {
        string? relativePath =
            getRelativePathBelow(
                prioritySourceFilePath,
                mapping.SourceFolderPath);

        if (relativePath == null ||
            relativePath.Equals(
                ".",
                StringComparison.Ordinal))
        {
            LogAndTraceHelper.LogInfo(
                $"[Apache mirror] No concrete priority file to synchronize for alias '{mapping.AliasName}' " +
                $"and source file '{prioritySourceFilePath}' ({_description}).");

            return;
        }

        // The relative path is applied to both roots. Example: source C:\Site with request
        // C:\Site\css\a.css gives css\a.css, which maps to base\alias\css\a.css.
        FileInfo sourceFilePath =
            new FileInfo(
                Path.Combine(
                    mapping.SourceFolderPath,
                    relativePath));

        FileInfo destinationFilePath =
            new FileInfo(
                Path.Combine(
                    mapping.ApacheFolderPath,
                    relativePath));

        // A request for a directory is skipped; its contents wait for the next full sync.
        if (Directory.Exists(sourceFilePath.FullName))
        {
            LogAndTraceHelper.LogInfo(
                $"[Apache mirror] Priority source path '{sourceFilePath.FullName}' is a directory, not a file. Skipping single-file synchronization ({_description}).");

            return;
        }

        // Guards the mirror before this file is either deleted or written.
        if (destinationFilePath.Directory != null)
        {
            ensurePathBelowBaseFolder(
                destinationFilePath.Directory);
        }

        ApacheMirrorSyncResult result =
            new ApacheMirrorSyncResult();

        // A source file that has gone has its stale mirror copy removed, so Apache no longer
        // serves it.
        if (!sourceFilePath.Exists)
        {
            deleteDestinationFileIfSourceIsMissing(
                destinationFilePath,
                result);

            handleMirrorSynchronizationResult(
                mapping,
                result,
                reason);

            return;
        }

        LogAndTraceHelper.LogInfo(
            $"[Apache mirror] Synchronizing priority source file '{sourceFilePath.FullName}' to '{destinationFilePath.FullName}' " +
            $"after debounce skip ({_description}).");

        // copyMirrorFile creates the destination's parent folder if that subfolder has not been
        // mirrored yet.
        synchronizeMirrorFile(
            sourceFilePath,
            destinationFilePath,
            result);

        handleMirrorSynchronizationResult(
            mapping,
            result,
            reason);
    }

    /// <summary>
    /// Returns null if either path is blank or the path is not at or below the base. Example:
    /// C:\A\b.txt under C:\A gives "b.txt"; C:\AB\x under C:\A gives null.
    /// </summary>
    private static string? getRelativePathBelow(string? path,
                                                string basePath)
    {
        string? fullPath =
            normalizeFullPath(path);

        string? fullBasePath =
            normalizeFullPath(basePath);

        if (fullPath == null ||
            fullBasePath == null ||
            !isPathBelowOrEqual(fullPath, fullBasePath))
        {
            return null;
        }

        return Path.GetRelativePath(
            fullBasePath,
            fullPath);
    }

    /// <summary>
    /// Removes a mirror file whose source no longer exists. The outcome is counted in result; a
    /// missing destination changes nothing.
    /// </summary>
    private static void deleteDestinationFileIfSourceIsMissing(FileInfo destinationFilePath,
                                                               ApacheMirrorSyncResult result)
    {
        if (!destinationFilePath.Exists)
        {
            return;
        }

        try
        {
            File.SetAttributes(
                destinationFilePath.FullName,
                FileAttributes.Normal);

            destinationFilePath.Delete();
            result.FilesDeleted++;

            LogAndTraceHelper.LogInfo(
                $"[Apache mirror] Deleted stale priority mirror file '{destinationFilePath.FullName}' because the source file is missing.");
        }
        catch (Exception exception)
        {
            result.DestinationDeleteFailures++;

            LogAndTraceHelper.LogWarn(
                exception,
                $"Could not delete stale priority Apache mirror file '{destinationFilePath.FullName}'.");
        }
    }

    /// <summary>
    /// Three phases, each with its own counter and none of them throwing: read source metadata,
    /// decide whether to copy, copy. BytesCopied adds the snapshot length, not a count of bytes
    /// read. Exceptions from copyMirrorFile other than the two wrapper types are not caught here
    /// and propagate to the caller.
    /// </summary>
    private static void synchronizeMirrorFile(FileInfo sourceFilePath,
                                              FileInfo destinationFilePath,
                                              ApacheMirrorSyncResult result)
    {
        result.FilesScanned++;

        MirrorSourceFileSnapshot sourceSnapshot;

        try
        {
            sourceSnapshot =
                getSourceFileSnapshot(
                    sourceFilePath);
        }
        catch (Exception exception)
        {
            result.SourceReadFailures++;

            LogAndTraceHelper.LogWarn(
                exception,
                $"Could not read Apache mirror source file metadata '{sourceFilePath.FullName}'.");

            return;
        }

        try
        {
            // An error while inspecting the destination is counted as a destination write failure.
            if (!shouldCopy(
                    sourceFilePath,
                    sourceSnapshot,
                    destinationFilePath))
            {
                return;
            }
        }
        catch (Exception exception)
        {
            result.DestinationWriteFailures++;

            LogAndTraceHelper.LogWarn(
                exception,
                $"Could not inspect Apache mirror destination file '{destinationFilePath.FullName}'.");

            return;
        }

        try
        {
            copyMirrorFile(
                sourceFilePath,
                sourceSnapshot,
                destinationFilePath);

            result.FilesCopied++;
            result.BytesCopied += sourceSnapshot.Length;
        }
        catch (ApacheMirrorSourceReadException exception)
        {
            result.SourceReadFailures++;

            LogAndTraceHelper.LogWarn(
                exception,
                $"Could not read Apache mirror source file '{sourceFilePath.FullName}'.");
        }
        catch (ApacheMirrorDestinationException exception)
        {
            result.DestinationWriteFailures++;

            LogAndTraceHelper.LogWarn(
                exception,
                $"Could not write Apache mirror destination file '{destinationFilePath.FullName}'.");
        }
    }

    /// <summary>
    /// Refresh re-reads metadata that may be cached from the directory listing. Taking the snapshot
    /// once means the comparison and the timestamps given to the copy come from the same read. A
    /// source that has vanished throws here, and the caller counts it as a source read failure.
    /// </summary>
    private static MirrorSourceFileSnapshot getSourceFileSnapshot(FileInfo sourceFilePath)
    {
        sourceFilePath.Refresh();

        return new MirrorSourceFileSnapshot(
            Attributes: sourceFilePath.Attributes,
            Length: sourceFilePath.Length,
            CreationTimeUtc: sourceFilePath.CreationTimeUtc,
            LastWriteTimeUtc: sourceFilePath.LastWriteTimeUtc,
            LastAccessTimeUtc: sourceFilePath.LastAccessTimeUtc);
    }

    /// <summary>
    /// Copies when the destination is missing, when the lengths differ, or when the last-write
    /// times differ in either direction. Attributes and creation time are not compared. Copies
    /// receive the source's last-write time, so a file with the same length and time, such as 1024
    /// bytes both sides, is skipped on the next run.
    /// </summary>
    private static bool shouldCopy(FileInfo sourceFilePath,
                                   MirrorSourceFileSnapshot sourceSnapshot,
                                   FileInfo destinationFilePath)
    {
        if (!destinationFilePath.Exists)
        {
            LogAndTraceHelper.LogInfo(
                $"[Apache mirror] Will copy '{sourceFilePath.FullName}' because destination '{destinationFilePath.FullName}' does not exist.");

            return true;
        }

        if (sourceSnapshot.Length != destinationFilePath.Length)
        {
            LogAndTraceHelper.LogInfo(
                $"[Apache mirror] Will copy '{sourceFilePath.FullName}' because source length {sourceSnapshot.Length} " +
                $"differs from destination length {destinationFilePath.Length}.");

            return true;
        }

        DateTime destinationLastWriteTimeUtc =
            destinationFilePath.LastWriteTimeUtc;

        if (sourceSnapshot.LastWriteTimeUtc != destinationLastWriteTimeUtc)
        {
            LogAndTraceHelper.LogInfo(
                $"[Apache mirror] Will copy '{sourceFilePath.FullName}' because source last write time {sourceSnapshot.LastWriteTimeUtc:O} " +
                $"differs from destination last write time {destinationLastWriteTimeUtc:O}.");

            return true;
        }

        return false;
    }

    /// <summary>
    /// Writes the whole source to a temporary file beside the destination and only then replaces
    /// the destination. A read failure part-way through therefore leaves any existing mirror file
    /// in place. The finally block removes a temporary file left by any failure; after a successful
    /// move there is none left to remove.
    /// </summary>
    private static void copyMirrorFile(FileInfo sourceFilePath,
                                       MirrorSourceFileSnapshot sourceSnapshot,
                                       FileInfo destinationFilePath)
    {
        // The name looks like "index.php.<32 hex digits>.tmp". It sits in the destination's own
        // folder, so the later move is a rename within one folder.
        FileInfo temporaryDestinationFilePath =
            new FileInfo(
                Path.Combine(
                    destinationFilePath.DirectoryName ?? Path.GetTempPath(),
                    $"{destinationFilePath.Name}.{Guid.NewGuid():N}.tmp"));

        try
        {
            try
            {
                // The folder can be missing when a single priority file is synced before its
                // subfolder has been mirrored.
                destinationFilePath.Directory?.Create();
            }
            catch (Exception exception)
            {
                throw new ApacheMirrorDestinationException(
                    $"Could not create Apache mirror destination directory '{destinationFilePath.DirectoryName}'.",
                    exception);
            }

            LogAndTraceHelper.LogInfo(
                $"[Apache mirror] Copying source file '{sourceFilePath.FullName}' to mirror file '{destinationFilePath.FullName}'. " +
                $"Source attributes = {sourceSnapshot.Attributes}, source length = {sourceSnapshot.Length}.");

            copyMirrorFileToTemporaryFile(
                sourceFilePath,
                temporaryDestinationFilePath);

            replaceDestinationFileWithTemporaryFile(
                temporaryDestinationFilePath,
                destinationFilePath,
                sourceSnapshot);

            // Read for logging only; an exception here is not wrapped in either mirror exception
            // type.
            FileAttributes destinationAttributes =
                File.GetAttributes(destinationFilePath.FullName);

            LogAndTraceHelper.LogInfo(
                $"[Apache mirror] Copied mirror file '{destinationFilePath.FullName}'. Destination attributes = {destinationAttributes}.");
        }
        finally
        {
            try
            {
                if (temporaryDestinationFilePath.Exists)
                {
                    File.SetAttributes(
                        temporaryDestinationFilePath.FullName,
                        FileAttributes.Normal);

                    temporaryDestinationFilePath.Delete();
                }
            }
            catch (Exception exception)
            {
                LogAndTraceHelper.LogWarn(
                    exception,
                    $"Could not delete temporary Apache mirror file '{temporaryDestinationFilePath.FullName}'.");
            }
        }
    }

    /// <summary>
    /// Copies in 128 KiB blocks. Read errors become ApacheMirrorSourceReadException and write
    /// errors ApacheMirrorDestinationException, so the caller can count them by side.
    /// </summary>
    private static void copyMirrorFileToTemporaryFile(FileInfo sourceFilePath,
                                                      FileInfo temporaryDestinationFilePath)
    {
        using (FileStream sourceStream =
               openSourceMirrorFile(sourceFilePath))
        using (FileStream destinationStream =
               openTemporaryDestinationMirrorFile(
                   temporaryDestinationFilePath))
        {
            byte[] buffer =
                new byte[128 * 1024];

            while (true)
            {
                int bytesRead;

                try
                {
                    bytesRead =
                        sourceStream.Read(
                            buffer,
                            0,
                            buffer.Length);
                }
                catch (Exception exception)
                {
                    throw new ApacheMirrorSourceReadException(
                        $"Could not read Apache mirror source file '{sourceFilePath.FullName}'.",
                        exception);
                }

                // Read returns 0 at end of stream, which ends the copy.
                if (bytesRead <= 0)
                {
                    break;
                }

                try
                {
                    destinationStream.Write(
                        buffer,
                        0,
                        bytesRead);
                }
                catch (Exception exception)
                {
                    throw new ApacheMirrorDestinationException(
                        $"Could not write Apache mirror temporary destination file '{temporaryDestinationFilePath.FullName}'.",
                        exception);
                }
            }
        }
    }

    /// <summary>
    /// Sharing read, write and delete lets the source be opened while other processes hold it open
    /// for writing. Any open failure counts as a source read failure.
    /// </summary>
    private static FileStream openSourceMirrorFile(FileInfo sourceFilePath)
    {
        try
        {
            return new FileStream(
                sourceFilePath.FullName,
                FileMode.Open,
                FileAccess.Read,
                FileShare.ReadWrite | FileShare.Delete);
        }
        catch (Exception exception)
        {
            throw new ApacheMirrorSourceReadException(
                $"Could not open Apache mirror source file '{sourceFilePath.FullName}'.",
                exception);
        }
    }

    /// <summary>
    /// Create makes or truncates the file. FileShare.None keeps other handles out while it is being
    /// written.
    /// </summary>
    private static FileStream openTemporaryDestinationMirrorFile(FileInfo temporaryDestinationFilePath)
    {
        try
        {
            return new FileStream(
                temporaryDestinationFilePath.FullName,
                FileMode.Create,
                FileAccess.Write,
                FileShare.None);
        }
        catch (Exception exception)
        {
            throw new ApacheMirrorDestinationException(
                $"Could not open Apache mirror temporary destination file '{temporaryDestinationFilePath.FullName}'.",
                exception);
        }
    }

    /// <summary>
    /// Clears attributes, copies the snapshot times onto the temporary file, deletes any old
    /// destination, moves the temporary file into place, and clears attributes again. File.Move
    /// without overwrite fails on an existing target, hence the delete first. Source attributes are
    /// never applied, so mirror files end up with Normal attributes and carry the source's
    /// last-write time, which shouldCopy compares.
    /// </summary>
    private static void replaceDestinationFileWithTemporaryFile(FileInfo temporaryDestinationFilePath,
                                                                FileInfo destinationFilePath,
                                                                MirrorSourceFileSnapshot sourceSnapshot)
    {
        try
        {
            File.SetAttributes(
                temporaryDestinationFilePath.FullName,
                FileAttributes.Normal);

            File.SetCreationTimeUtc(
                temporaryDestinationFilePath.FullName,
                sourceSnapshot.CreationTimeUtc);

            File.SetLastWriteTimeUtc(
                temporaryDestinationFilePath.FullName,
                sourceSnapshot.LastWriteTimeUtc);

            File.SetLastAccessTimeUtc(
                temporaryDestinationFilePath.FullName,
                sourceSnapshot.LastAccessTimeUtc);

            if (destinationFilePath.Exists)
            {
                File.SetAttributes(
                    destinationFilePath.FullName,
                    FileAttributes.Normal);

                destinationFilePath.Delete();
            }

            File.Move(
                temporaryDestinationFilePath.FullName,
                destinationFilePath.FullName);

            File.SetAttributes(
                destinationFilePath.FullName,
                FileAttributes.Normal);
        }
        catch (Exception exception)
        {
            throw new ApacheMirrorDestinationException(
                $"Could not replace Apache mirror destination file '{destinationFilePath.FullName}'.",
                exception);
        }
    }

    /// <summary>
    /// Throws when no base folder exists, for example after Cleanup, or when the folder is neither
    /// the base folder nor inside it. Mirror code calls this before deleting or writing.
    /// </summary>
    private void ensurePathBelowBaseFolder(DirectoryInfo folderPath)
    {
        if (_baseFolderPath == null ||
            !isPathBelowOrEqual(folderPath.FullName, _baseFolderPath.FullName))
        {
            throw new IOException(
                $"Refusing to delete Apache mirror folder '{folderPath.FullName}' because it is not below alias base folder '{_baseFolderPath?.FullName}'.");
        }
    }

    /// <summary>
    /// German user-facing text for an incomplete copy from the source. It names the source folder
    /// and asks the user to check cloud synchronization or keep the project folder on the device.
    /// </summary>
    private static string createMirrorFailureMessage(string sourceFolderPath)
    {
        return
            $"NorvoFen konnte die Vorschau-Dateien aus dem Cloud-Ordner '{sourceFolderPath}' nicht vollständig in einen lokalen Apache-Ordner kopieren. " +
            "Bitte prüfen Sie, ob die OneDrive-/Dropbox-/Cloud-Synchronisierung läuft, oder aktivieren Sie im Explorer für den Projektordner 'Immer auf diesem Gerät behalten'.";
    }

    /// <summary>
    /// German user-facing text saying that no local folder could be used and that the preview
    /// temporarily uses the original path.
    /// </summary>
    private static string createMirrorUnavailableFallbackMessage(string sourceFolderPath)
    {
        return
            $"NorvoFen konnte keinen lokalen Apache-Ordner für die Vorschau-Dateien aus '{sourceFolderPath}' verwenden. " +
            "Die Vorschau verwendet vorübergehend den Originalpfad; bei Cloud-Ordnern können PHP-Fehler weiter auftreten.";
    }

    /// <summary>
    /// Throttles per instance rather than per message: any message within a minute of the last one
    /// shown is dropped. The timestamp is updated before the callback runs, so a callback that
    /// throws still counts as shown.
    /// </summary>
    private void notifyUserAboutMirrorProblem(string message)
    {
        if (_userNotification == null)
        {
            return;
        }

        DateTime now =
            DateTime.UtcNow;

        if (now - _lastMirrorProblemNotificationUtc < mirrorProblemNotificationInterval)
        {
            LogAndTraceHelper.LogInfo(
                $"[Apache mirror] Suppressing repeated user notification for mirror problem ({_description}).");

            return;
        }

        _lastMirrorProblemNotificationUtc = now;

        try
        {
            _userNotification(message);
        }
        catch (Exception exception)
        {
            LogAndTraceHelper.LogWarn(
                exception,
                $"Could not show Apache mirror problem notification to user.");
        }
    }

    /// <summary>
    /// Creates the alias's parent, then runs "mklink /J" through COMSPEC, or cmd.exe when COMSPEC
    /// is unset. The alias folder itself must not exist yet. A timeout kills the process and throws
    /// TimeoutException. A non-zero exit code, a missing folder, or a folder without the reparse
    /// attribute throws IOException.
    /// </summary>
    private static void createJunction(DirectoryInfo aliasFolderPath,
                                       string targetFolderPath)
    {
        aliasFolderPath.Parent?.Create();

        ProcessStartInfo startInfo =
            new ProcessStartInfo
            {
                FileName =
                    Environment.GetEnvironmentVariable("COMSPEC") ?? "cmd.exe",

                Arguments =
                    "/c mklink /J " +
                    quoteForCmd(aliasFolderPath.FullName) + " " +
                    quoteForCmd(targetFolderPath),

                UseShellExecute =
                    false,

                RedirectStandardOutput =
                    true,

                RedirectStandardError =
                    true,

                CreateNoWindow =
                    true
            };

        LogAndTraceHelper.LogInfo(
            $"[Apache alias] Executing junction command '{startInfo.FileName} {startInfo.Arguments}'.");

        using (Process process = new Process { StartInfo = startInfo })
        {
            process.Start();

            // ReadToEnd returns only when the process closes its output, so the ten-second wait
            // below starts after both streams have been read.
            string output =
                process.StandardOutput.ReadToEnd();

            string error =
                process.StandardError.ReadToEnd();

            bool exited =
                process.WaitForExit(10000);

            if (!exited)
            {
                LogAndTraceHelper.LogWarn(
                    $"[Apache alias] Timed out while creating alias folder '{aliasFolderPath.FullName}' for '{targetFolderPath}'.");

                process.Kill();

                throw new TimeoutException(
                    $"Timed out while creating Apache alias folder '{aliasFolderPath.FullName}' for '{targetFolderPath}'.");
            }

            LogAndTraceHelper.LogInfo(
                $"[Apache alias] Junction command finished with exit code {process.ExitCode}. " +
                $"Output: '{output.Trim()}' Error: '{error.Trim()}'.");

            // Both the exit code and the folder's existence are checked before the attributes are
            // inspected.
            if (process.ExitCode != 0 ||
                !Directory.Exists(aliasFolderPath.FullName))
            {
                throw new IOException(
                    $"Could not create Apache alias folder '{aliasFolderPath.FullName}' for '{targetFolderPath}'. " +
                    $"Exit code: {process.ExitCode}. Output: {output.Trim()} Error: {error.Trim()}");
            }

            FileAttributes attributes =
                File.GetAttributes(aliasFolderPath.FullName);

            LogAndTraceHelper.LogInfo(
                $"[Apache alias] Alias folder '{aliasFolderPath.FullName}' attributes after creation: {attributes}.");

            // Confirms the result is a reparse point and not an ordinary folder, which is what
            // deleteJunction requires before it deletes anything.
            if ((attributes & FileAttributes.ReparsePoint) == 0)
            {
                throw new IOException(
                    $"Apache alias folder '{aliasFolderPath.FullName}' is not a reparse point.");
            }
        }
    }

    /// <summary>
    /// Deletes only a folder that has the reparse attribute, and does so without recursion, so only
    /// the link is removed and the target's files are not touched. An ordinary folder is left alone
    /// with a warning. All errors are logged, never thrown.
    /// </summary>
    private static void deleteJunction(DirectoryInfo junctionFolderPath)
    {
        if (!Directory.Exists(junctionFolderPath.FullName))
        {
            LogAndTraceHelper.LogInfo(
                $"[Apache alias] Alias folder '{junctionFolderPath.FullName}' does not exist, nothing to delete.");
            return;
        }

        try
        {
            FileAttributes attributes =
                File.GetAttributes(junctionFolderPath.FullName);

            LogAndTraceHelper.LogInfo(
                $"[Apache alias] Deleting alias folder '{junctionFolderPath.FullName}' with attributes {attributes}.");

            if ((attributes & FileAttributes.ReparsePoint) == 0)
            {
                LogAndTraceHelper.LogWarn(
                    $"Refusing to delete Apache alias folder '{junctionFolderPath.FullName}' because it is not a reparse point.");
                return;
            }

            Directory.Delete(
                junctionFolderPath.FullName,
                recursive: false);
        }
        catch (Exception exception)
        {
            LogAndTraceHelper.LogWarn(
                exception,
                $"Could not delete Apache alias folder '{junctionFolderPath.FullName}'.");
        }
    }

    /// <summary>
    /// Deletes the tree recursively without following reparse points. Files have their attributes
    /// cleared and are deleted. Reparse subfolders are removed without recursion, and ordinary
    /// subfolders are handled recursively; errors per entry are logged. The final non-recursive
    /// Delete throws if anything is left, and callers catch that. A missing folder returns
    /// silently.
    /// </summary>
    private static void deleteBaseFolderSafely(DirectoryInfo baseFolderPath)
    {
        if (!baseFolderPath.Exists)
        {
            return;
        }

        foreach (FileInfo file in baseFolderPath.EnumerateFiles())
        {
            try
            {
                File.SetAttributes(
                    file.FullName,
                    FileAttributes.Normal);

                file.Delete();
            }
            catch (Exception exception)
            {
                LogAndTraceHelper.LogWarn(
                    exception,
                    $"Could not delete Apache local file '{file.FullName}'.");
            }
        }

        foreach (DirectoryInfo subFolder in baseFolderPath.EnumerateDirectories())
        {
            try
            {
                FileAttributes attributes =
                    File.GetAttributes(subFolder.FullName);

                if ((attributes & FileAttributes.ReparsePoint) != 0)
                {
                    LogAndTraceHelper.LogInfo(
                        $"[Apache alias] Deleting remaining reparse directory '{subFolder.FullName}' without recursion.");

                    Directory.Delete(
                        subFolder.FullName,
                        recursive: false);

                    continue;
                }

                deleteBaseFolderSafely(subFolder);
            }
            catch (Exception exception)
            {
                LogAndTraceHelper.LogWarn(
                    exception,
                    $"Could not delete Apache local folder '{subFolder.FullName}'.");
            }
        }

        baseFolderPath.Delete();
    }

    /// <summary>
    /// Wraps the value in double quotes and doubles any embedded quote: a"b becomes "a""b".
    /// </summary>
    private static string quoteForCmd(string value)
    {
        return "\"" + value.Replace("\"", "\"\"") + "\"";
    }

    /// <summary>
    /// True for any UTF-16 code unit above 127, so "C:\Zoë" gives true and pure ASCII gives false.
    /// </summary>
    private static bool containsNonAscii(string value)
    {
        return value.Any(ch => ch > 127);
    }

    /// <summary>
    /// Uses the full path. The registered root chosen is the longest one that equals or contains
    /// the path, so nested roots resolve to the most specific one. Otherwise it falls back to
    /// provider names among the path segments, with no root path. Exceptions, such as invalid path
    /// characters, are logged and mean no match.
    /// </summary>
    private static CloudStorageMatch? getCloudStorageMatch(string targetFolderPath)
    {
        if (string.IsNullOrWhiteSpace(targetFolderPath))
        {
            return null;
        }

        try
        {
            string fullTargetFolderPath =
                Path.GetFullPath(targetFolderPath);

            // Example: with roots C:\U\Cloud and C:\U\Cloud\Team, the target C:\U\Cloud\Team\Site
            // is under both, and the longer C:\U\Cloud\Team wins.
            CloudSyncRoot? matchingRoot =
                registeredCloudSyncRoots.Value
                    .OrderByDescending(root => root.RootFolderPath.Length)
                    .FirstOrDefault(root => isPathBelowOrEqual(
                        fullTargetFolderPath,
                        root.RootFolderPath));

            if (matchingRoot != null)
            {
                LogAndTraceHelper.LogInfo(
                    $"[Apache alias] Target '{fullTargetFolderPath}' is below registered cloud sync root '{matchingRoot.RootFolderPath}' " +
                    $"(provider = '{matchingRoot.ProviderName}', source = '{matchingRoot.Source}').");

                return new CloudStorageMatch(
                    matchingRoot.ProviderName,
                    matchingRoot.RootFolderPath,
                    matchingRoot.Source);
            }

            string? knownFolderProviderName =
                getKnownCloudStorageProviderName(fullTargetFolderPath);

            if (!string.IsNullOrWhiteSpace(knownFolderProviderName))
            {
                LogAndTraceHelper.LogInfo(
                    $"[Apache alias] Target '{fullTargetFolderPath}' matched known cloud storage path segment '{knownFolderProviderName}'.");

                return new CloudStorageMatch(
                    knownFolderProviderName,
                    RootFolderPath: null,
                    Source: "path segment fallback");
            }
        }
        catch (Exception exception)
        {
            LogAndTraceHelper.LogWarn(
                exception,
                $"Could not inspect Apache alias target path '{targetFolderPath}' for known cloud storage folders.");
        }

        return null;
    }

    /// <summary>
    /// Reads the 64-bit and then the 32-bit registry view, taking the current user before the local
    /// machine within each view. For each root path, compared ignoring case, the first entry seen
    /// is kept. Errors are swallowed per hive and view.
    /// </summary>
    private static CloudSyncRoot[] getRegisteredCloudSyncRoots()
    {
        List<CloudSyncRoot> result =
            new List<CloudSyncRoot>();

        RegistryView[] registryViews =
            new[]
            {
                RegistryView.Registry64,
                RegistryView.Registry32
            };

        foreach (RegistryView registryView in registryViews)
        {
            addRegisteredCloudSyncRoots(
                result,
                RegistryHive.CurrentUser,
                registryView);

            addRegisteredCloudSyncRoots(
                result,
                RegistryHive.LocalMachine,
                registryView);
        }

        // GroupBy keeps the order in which groups first appear, so First() keeps the earliest hive
        // and view entry.
        CloudSyncRoot[] distinctRoots =
            result
                .GroupBy(
                    root => root.RootFolderPath,
                    StringComparer.OrdinalIgnoreCase)
                .Select(group => group.First())
                .ToArray();

        LogAndTraceHelper.LogInfo(
            $"[Apache alias] Registered cloud sync roots: " +
            $"{string.Join("; ", distinctRoots.Select(root => $"{root.ProviderName}={root.RootFolderPath} ({root.Source})"))}.");

        return distinctRoots;
    }

    /// <summary>
    /// Under SyncRootManager, each provider subkey that has a UserSyncRoots subkey contributes each
    /// of its string values as a root folder. Non-string and blank values, and paths that fail to
    /// normalise, are skipped. Source records hive, view, key and value name for the logs.
    /// </summary>
    private static void addRegisteredCloudSyncRoots(List<CloudSyncRoot> result,
                                                    RegistryHive registryHive,
                                                    RegistryView registryView)
    {
        try
        {
            using RegistryKey baseKey =
                RegistryKey.OpenBaseKey(
                    registryHive,
                    registryView);

            using RegistryKey? syncRootManagerKey =
                baseKey.OpenSubKey(
                    @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\SyncRootManager");

            if (syncRootManagerKey == null)
            {
                return;
            }

            foreach (string providerKeyName in syncRootManagerKey.GetSubKeyNames())
            {
                using RegistryKey? providerKey =
                    syncRootManagerKey.OpenSubKey(providerKeyName);

                using RegistryKey? userSyncRootsKey =
                    providerKey?.OpenSubKey("UserSyncRoots");

                if (providerKey == null ||
                    userSyncRootsKey == null)
                {
                    continue;
                }

                string providerName =
                    getFriendlyCloudStorageProviderName(
                        providerKeyName,
                        providerKey);

                foreach (string valueName in userSyncRootsKey.GetValueNames())
                {
                    if (userSyncRootsKey.GetValue(valueName) is not string rootFolderPath ||
                        string.IsNullOrWhiteSpace(rootFolderPath))
                    {
                        continue;
                    }

                    string? normalizedRootFolderPath =
                        normalizeFullPath(rootFolderPath);

                    if (normalizedRootFolderPath == null)
                    {
                        continue;
                    }

                    result.Add(
                        new CloudSyncRoot(
                            providerName,
                            normalizedRootFolderPath,
                            $"{registryHive}/{registryView}/{providerKeyName}/UserSyncRoots/{valueName}"));
                }
            }
        }
        catch (Exception exception)
        {
            LogAndTraceHelper.LogWarn(
                exception,
                $"Ignoring exception while reading cloud sync roots from registry hive {registryHive}, view {registryView}.");
        }
    }

    /// <summary>
    /// Tries DisplayNameResource, then DisplayName, then the key name, each through the
    /// known-provider check. The first recognised name wins; if none is recognised, the raw key
    /// name is returned.
    /// </summary>
    private static string getFriendlyCloudStorageProviderName(string providerKeyName,
                                                              RegistryKey providerKey)
    {
        string?[] candidates =
            new[]
            {
                providerKey.GetValue("DisplayNameResource") as string,
                providerKey.GetValue("DisplayName") as string,
                providerKeyName
            };

        foreach (string? candidate in candidates.Where(candidate => !string.IsNullOrWhiteSpace(candidate)))
        {
            string? knownProviderName =
                getKnownCloudStorageProviderName(candidate!);

            if (!string.IsNullOrWhiteSpace(knownProviderName))
            {
                return knownProviderName!;
            }
        }

        return providerKeyName;
    }

    /// <summary>
    /// Splits on path separators and several punctuation marks, trims the parts, and tests them in
    /// order; the first hit wins. A part matches when it equals a name, or, except for the last
    /// one, starts with the name followed by a space or a dash. Example: "C:\U\OneDrive -
    /// Team\Site" has the part "OneDrive - Team", which gives "OneDrive". Spaces are not
    /// separators, so two-word names stay whole.
    /// </summary>
    private static string? getKnownCloudStorageProviderName(string targetFolderPath)
    {
        if (string.IsNullOrWhiteSpace(targetFolderPath))
        {
            return null;
        }

        char[] separators =
            new[]
            {
                '\\',
                '/',
                ':',
                ';',
                ',',
                '|',
                '{',
                '}',
                '[',
                ']',
                '(',
                ')'
            };

        string[] pathParts =
            targetFolderPath.Split(
                separators,
                StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).Where(p => p.Length > 0).ToArray(); // TrimEntries: .NET 5 and later only

        foreach (string pathPart in pathParts)
        {
            // A part such as "OneDriveX" does not match, because only a following space or dash
            // counts.
            if (pathPart.Equals("OneDrive", StringComparison.OrdinalIgnoreCase) ||
                pathPart.StartsWith("OneDrive ", StringComparison.OrdinalIgnoreCase) ||
                pathPart.StartsWith("OneDrive-", StringComparison.OrdinalIgnoreCase))
            {
                return "OneDrive";
            }

            if (pathPart.Equals("Dropbox", StringComparison.OrdinalIgnoreCase) ||
                pathPart.StartsWith("Dropbox ", StringComparison.OrdinalIgnoreCase) ||
                pathPart.StartsWith("Dropbox-", StringComparison.OrdinalIgnoreCase))
            {
                return "Dropbox";
            }

            if (pathPart.Equals("Google Drive", StringComparison.OrdinalIgnoreCase) ||
                pathPart.StartsWith("Google Drive ", StringComparison.OrdinalIgnoreCase) ||
                pathPart.StartsWith("Google Drive-", StringComparison.OrdinalIgnoreCase))
            {
                return "Google Drive";
            }

            if (pathPart.Equals("iCloudDrive", StringComparison.OrdinalIgnoreCase) ||
                pathPart.Equals("iCloud Drive", StringComparison.OrdinalIgnoreCase))
            {
                return "iCloud";
            }
        }

        return null;
    }

    /// <summary>
    /// Normalises both paths, then tests case-insensitive equality or a prefix of base plus
    /// separator. The separator stops C:\Site2 counting as below C:\Site. Root example: "C:\"
    /// normalises to "C:", so the prefix "C:\" still matches "C:\x".
    /// </summary>
    private static bool isPathBelowOrEqual(string path,
                                           string basePath)
    {
        string? fullPath =
            normalizeFullPath(path);

        string? fullBasePath =
            normalizeFullPath(basePath);

        if (fullPath == null ||
            fullBasePath == null)
        {
            return false;
        }

        if (fullPath.Equals(fullBasePath, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        return fullPath.StartsWith(
            fullBasePath + Path.DirectorySeparatorChar,
            StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// GetFullPath resolves relative paths against the current directory and throws on invalid
    /// paths. Trimming trailing separators makes "C:\Site\" and "C:\Site" compare equal. Blank
    /// input gives null.
    /// </summary>
    private static string? normalizeFullPath(string? path)
    {
        if (string.IsNullOrWhiteSpace(path))
        {
            return null;
        }

        return Path.GetFullPath(path)
            .TrimEnd(
                Path.DirectorySeparatorChar,
                Path.AltDirectorySeparatorChar);
    }

    /// <summary>
    /// True only when the path is its own root, for example "C:\" or a bare UNC share root.
    /// Subfolders give false.
    /// </summary>
    private static bool isRootPath(string path)
    {
        string fullPath =
            Path.GetFullPath(path);

        string? rootPath =
            Path.GetPathRoot(
                fullPath);

        return !string.IsNullOrWhiteSpace(rootPath) &&
               fullPath
                   .TrimEnd(
                       Path.DirectorySeparatorChar,
                       Path.AltDirectorySeparatorChar)
                   .Equals(
                       rootPath.TrimEnd(
                           Path.DirectorySeparatorChar,
                           Path.AltDirectorySeparatorChar),
                       StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Checks the path itself, then climbs to the nearest existing directory, then checks each
    /// ancestor up to the root. Roots themselves are skipped by isCloudReparsePoint. Optionally it
    /// scans children within the entry budget. Any exception, including one from the child scan, is
    /// logged and the method returns false.
    /// </summary>
    private static bool containsCloudReparsePoint(string targetFolderPath,
                                                  bool inspectChildren)
    {
        if (string.IsNullOrWhiteSpace(targetFolderPath))
        {
            LogAndTraceHelper.LogInfo(
                "[Apache alias] Empty path while checking for cloud reparse points.");
            return false;
        }

        try
        {
            string fullPath =
                Path.GetFullPath(targetFolderPath);

            LogAndTraceHelper.LogInfo(
                $"[Apache alias] Inspecting '{fullPath}' for cloud reparse points. Child inspection = {inspectChildren}.");

            if (isCloudReparsePoint(fullPath, targetFolderPath))
            {
                return true;
            }

            DirectoryInfo? directory =
                new DirectoryInfo(fullPath);

            // A target that does not exist yet is still judged by its existing ancestors, so a new
            // folder inside a cloud root is detected.
            while (directory != null && !directory.Exists && directory.Parent != null)
            {
                LogAndTraceHelper.LogInfo(
                    $"[Apache alias] Path '{directory.FullName}' does not exist as directory. Moving to parent '{directory.Parent.FullName}'.");

                directory = directory.Parent;
            }

            while (directory != null)
            {
                if (isCloudReparsePoint(directory.FullName, targetFolderPath))
                {
                    return true;
                }

                directory = directory.Parent;
            }

            // One budget covers the whole child scan, however deep the tree is.
            if (inspectChildren && Directory.Exists(fullPath))
            {
                int remainingEntryCount =
                    maxReparsePointInspectionEntryCount;

                if (containsCloudReparsePointBelow(
                        new DirectoryInfo(fullPath),
                        targetFolderPath,
                        ref remainingEntryCount))
                {
                    return true;
                }
            }
        }
        catch (Exception exception)
        {
            LogAndTraceHelper.LogWarn(
                exception,
                $"Could not inspect Apache alias target path '{targetFolderPath}' for cloud reparse points.");
        }

        return false;
    }

    /// <summary>
    /// Depth-first scan that checks a folder's files before its subfolders; every entry uses one
    /// unit of budget. The budget is checked before the decrement, so a budget of 1000 checks
    /// exactly 1000 entries. Exhaustion leaves the count negative, so every level above also stops
    /// at its next entry. Enumeration exceptions propagate to the caller.
    /// </summary>
    private static bool containsCloudReparsePointBelow(DirectoryInfo sourceFolderPath,
                                                       string targetFolderPath,
                                                       ref int remainingEntryCount)
    {
        foreach (FileInfo file in
                 sourceFolderPath.EnumerateFiles())
        {
            if (remainingEntryCount-- <= 0)
            {
                LogAndTraceHelper.LogInfo(
                    $"[Apache alias] Reparse child inspection budget exhausted below '{targetFolderPath}'.");
                return false;
            }

            if (isCloudReparsePoint(file.FullName, targetFolderPath))
            {
                return true;
            }
        }

        foreach (DirectoryInfo subFolder in
                 sourceFolderPath.EnumerateDirectories())
        {
            if (remainingEntryCount-- <= 0)
            {
                LogAndTraceHelper.LogInfo(
                    $"[Apache alias] Reparse child inspection budget exhausted below '{targetFolderPath}'.");
                return false;
            }

            if (isCloudReparsePoint(subFolder.FullName, targetFolderPath))
            {
                return true;
            }

            if (containsCloudReparsePointBelow(
                    subFolder,
                    targetFolderPath,
                    ref remainingEntryCount))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns false for roots, for entries that are not reparse points, and for reparse points
    /// whose tag is not a cloud tag. Returns true only for a cloud tag.
    /// </summary>
    private static bool isCloudReparsePoint(string path,
                                            string targetFolderPath)
    {
        if (isRootPath(path))
        {
            LogAndTraceHelper.LogInfo(
                $"[Apache alias] Skipping root path '{path}' while checking for cloud reparse points.");
            return false;
        }

        ReparsePointInfo reparsePointInfo =
            getReparsePointInfo(path);

        LogAndTraceHelper.LogInfo(
            $"[Apache alias] Reparse check for '{path}': attributes = {reparsePointInfo.Attributes}, " +
            $"is reparse point = {reparsePointInfo.IsReparsePoint}, reparse tag = {reparsePointInfo.ReparseTagText}, " +
            $"is cloud reparse point = {reparsePointInfo.IsCloudReparsePoint}.");

        if (!reparsePointInfo.IsReparsePoint)
        {
            return false;
        }

        if (!reparsePointInfo.IsCloudReparsePoint)
        {
            LogAndTraceHelper.LogInfo(
                $"[Apache alias] Found non-cloud reparse point at '{path}' for target '{targetFolderPath}'. " +
                "Keeping legacy alias behavior for this reparse point.");

            return false;
        }

        LogAndTraceHelper.LogInfo(
            $"[Apache alias] Found cloud reparse point at '{path}' for target '{targetFolderPath}'.");

        return true;
    }

    /// <summary>
    /// FindFirstFile on a path without wildcards returns that entry itself. The extended-length
    /// prefix lets it handle long paths. On failure the Win32 error is logged and the entry is
    /// reported as not a reparse point.
    /// </summary>
    private static ReparsePointInfo getReparsePointInfo(string path)
    {
        IntPtr findHandle =
            FindFirstFile(
                toExtendedLengthPath(path),
                out Win32FindData findData);

        if (findHandle == invalidHandleValue)
        {
            int errorCode =
                Marshal.GetLastWin32Error();

            LogAndTraceHelper.LogWarn(
                $"[Apache alias] FindFirstFile failed for '{path}' while checking reparse information. Win32 error = {errorCode}.");

            return new ReparsePointInfo(
                Attributes: FileAttributes.Normal,
                ReparseTag: null,
                IsReparsePoint: false,
                IsCloudReparsePoint: false);
        }

        try
        {
            FileAttributes attributes =
                (FileAttributes)findData.dwFileAttributes;

            bool isReparsePoint =
                (findData.dwFileAttributes & fileAttributeReparsePoint) != 0;

            // dwReserved0 holds a reparse tag only when the reparse attribute is set, so otherwise
            // it is ignored.
            uint? reparseTag =
                isReparsePoint
                    ? findData.dwReserved0
                    : null;

            bool isCloudReparsePoint =
                reparseTag.HasValue &&
                isCloudReparseTag(reparseTag.Value);

            return new ReparsePointInfo(
                attributes,
                reparseTag,
                isReparsePoint,
                isCloudReparsePoint);
        }
        finally
        {
            FindClose(findHandle);
        }
    }

    /// <summary>
    /// Example: a tag whose bits 12 to 15 differ from ioReparseTagCloud still gives
    /// ioReparseTagCloud after the AND, so it matches.
    /// </summary>
    private static bool isCloudReparseTag(uint reparseTag)
    {
        return (reparseTag & ioReparseTagCloudMask) == ioReparseTagCloud;
    }

    /// <summary>
    /// Examples: "C:\a" becomes "\\?\C:\a", "\\srv\share\a" becomes "\\?\UNC\srv\share\a", and an
    /// already prefixed path is returned unchanged. GetFullPath runs first because prefixed paths
    /// are passed to the system without further normalisation.
    /// </summary>
    private static string toExtendedLengthPath(string path)
    {
        string fullPath =
            Path.GetFullPath(path);

        if (fullPath.StartsWith(@"\\?\", StringComparison.Ordinal))
        {
            return fullPath;
        }

        if (!fullPath.StartsWith(@"\\", StringComparison.Ordinal))
        {
            return @"\\?\" + fullPath;
        }

        return @"\\?\UNC\" + fullPath.Substring(2);
    }

    /// <summary>
    /// With Junction, the Apache path is a link to the source; with Mirror, it is a separate copy
    /// kept up to date by synchronizeMirrorFolder.
    /// </summary>
    private enum ApacheFolderMappingMode
    {
        Junction,
        Mirror
    }

    /// <summary>
    /// LastSynchronizationUtc is the only mutable member. It is written when a full walk ends and
    /// read by the debounce check; MinValue means no full sync has finished yet.
    /// </summary>
    private sealed record ApacheFolderMapping(
        string AliasName,
        string SourceFolderPath,
        string ApacheFolderPath,
        ApacheFolderMappingMode Mode)
    {
        public DateTime LastSynchronizationUtc { get; set; } =
            DateTime.MinValue;
    }

    /// <summary>
    /// RootFolderPath is null when the match came from a path segment rather than a registered
    /// root.
    /// </summary>
    private sealed record CloudStorageMatch(
        string ProviderName,
        string? RootFolderPath,
        string Source);

    /// <summary>
    /// RootFolderPath is already normalised by normalizeFullPath. Source records the registry
    /// origin for logging.
    /// </summary>
    private sealed record CloudSyncRoot(
        string ProviderName,
        string RootFolderPath,
        string Source);

    /// <summary>
    /// ReparseTagText formats the tag as eight hex digits, so a tag of 26 becomes "0x0000001A";
    /// without a tag it is "none".
    /// </summary>
    private sealed record ReparsePointInfo(
        FileAttributes Attributes,
        uint? ReparseTag,
        bool IsReparsePoint,
        bool IsCloudReparsePoint)
    {
        public string ReparseTagText =>
            ReparseTag.HasValue
                ? $"0x{ReparseTag.Value:X8}"
                : "none";
    }

    /// <summary>
    /// Taken once per file. Length and LastWriteTimeUtc drive the copy decision, all three times
    /// are applied to the copy, and Attributes is only logged.
    /// </summary>
    private sealed record MirrorSourceFileSnapshot(
        FileAttributes Attributes,
        long Length,
        DateTime CreationTimeUtc,
        DateTime LastWriteTimeUtc,
        DateTime LastAccessTimeUtc);

    /// <summary>
    /// Marks failures on the source side so synchronizeMirrorFile can count them as source read
    /// failures.
    /// </summary>
    private sealed class ApacheMirrorSourceReadException : IOException
    {
        public ApacheMirrorSourceReadException(string message,
                                               Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Marks failures on the destination side. Callers use this type to count write failures and to
    /// suppress the cloud-sync user notification.
    /// </summary>
    private sealed class ApacheMirrorDestinationException : IOException
    {
        public ApacheMirrorDestinationException(string message,
                                                Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Counters for one sync run. They are logged, and handleMirrorSynchronizationResult checks the
    /// failure counts.
    /// </summary>
    private sealed class ApacheMirrorSyncResult
    {
        public int DirectoriesScanned { get; set; }

        public int DirectoriesCreated { get; set; }

        public int DirectoriesDeleted { get; set; }

        public int DirectoriesPreserved { get; set; }

        public int FilesScanned { get; set; }

        public int FilesCopied { get; set; }

        public int FilesDeleted { get; set; }

        public int SourceReadFailures { get; set; }

        public int DestinationWriteFailures { get; set; }

        public int DestinationDeleteFailures { get; set; }

        public long BytesCopied { get; set; }
    }

    /// <summary>
    /// Sequential Unicode layout that must match the native find-data structure field by field,
    /// because it is filled by value through FindFirstFile.
    /// </summary>
    [StructLayout(
        LayoutKind.Sequential,
        CharSet = CharSet.Unicode)]
    private struct Win32FindData
    {
        public uint dwFileAttributes;
        public System.Runtime.InteropServices.ComTypes.FILETIME ftCreationTime;
        public System.Runtime.InteropServices.ComTypes.FILETIME ftLastAccessTime;
        public System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;
        public uint nFileSizeHigh;
        public uint nFileSizeLow;
        /// <summary>
        /// Holds the reparse tag when dwFileAttributes has the reparse bit set; otherwise
        /// getReparsePointInfo ignores it.
        /// </summary>
        public uint dwReserved0;
        public uint dwReserved1;

        /// <summary>
        /// 260 and 14 are the fixed character buffer sizes of the native structure; changing them
        /// would shift the layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string cFileName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
        public string cAlternateFileName;
    }
}
