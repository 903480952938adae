/*
 * Decides at startup whether the license is already activated or needs an online attempt, and
 * records the outcome in a shared state object and in a JSON cache file. Evaluate tries the
 * possible sources in order: no activation needed, a code from the cache, a code found in existing
 * NorvoFen settings XML, and finally a deferred or scheduled online activation. The online
 * activation runs in the background and writes into the same state and cache when it finishes. A
 * single lock makes every cache read-modify-write a whole step, so a background update cannot
 * interleave with one from the calling thread.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.Extensions.Configuration;
using NorvoFen.AutomationServer.Diagnostics;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBase.Configuration;

namespace NorvoFen.AutomationServer.Licensing;

internal static class AutomationLicenseActivationService
{
    /// <summary>
    /// Guards the read-modify-write of the cache file. The background online attempt and the
    /// startup path can both call UpsertCache, and without this lock one writer could overwrite the
    /// other's entry.
    /// </summary>
    private static readonly object CacheSync = new();
    private static readonly JsonSerializerOptions JsonOptions = new()
    {
        WriteIndented = true
    };

    /// <summary>
    /// Stamped on every cache file that is read or written, whatever version the file on disk says.
    /// </summary>
    private const int CurrentSchemaVersion = 1;
    /// <summary>
    /// Upper bound on error-message length in snapshots and cache entries; Truncate cuts longer
    /// text to this many characters.
    /// </summary>
    private const int MaxStoredErrorLength = 500;

    /// <summary>
    /// Returns a state object that callers can keep reading; it may still change after return if a
    /// background online attempt was started. Each branch builds a snapshot, stores it in the state
    /// and, except for the deferred-retry branch, upserts the cache entry for this key hash and
    /// installation.
    /// </summary>
    public static AutomationLicenseActivationState Evaluate(
        LicenseManager manager,
        InMemoryLicensingAppHostConnector connector,
        IConfiguration configuration)
    {
        if (manager is null)
        {
            throw new ArgumentNullException(nameof(manager));
        }

        if (connector is null)
        {
            throw new ArgumentNullException(nameof(connector));
        }

        if (configuration is null)
        {
            throw new ArgumentNullException(nameof(configuration));
        }

        // Captured once, so the deferral check, the attempt time and the next-attempt calculation
        // in this call all use the same instant.
        var now = DateTime.UtcNow;
        var cacheFilePath = GetCacheFilePath(configuration);
        // The key is stored only as a hash. Together with the installation ID, it identifies which
        // cache entry belongs to this license.
        var licenseKeyHash = LicenseKeyHashGenerator.GetLicenseKeyHash(manager.CurrentKey);
        var installationId = manager.CurrentInstallationID;
        var retryDelayHours = GetRetryDelayHours(configuration);

        // Placeholder state that is in place only until one of the branches below replaces it.
        var state = new AutomationLicenseActivationState(
            CreateSnapshot(
                status: "basic_only_activation_pending",
                activationRequired: manager.IsActivationRequired,
                isActivated: false,
                cacheFilePath: cacheFilePath,
                source: "startup",
                lastAttemptUtc: null,
                nextAttemptUtc: null,
                lastErrorType: null,
                lastErrorMessage: null));

        // The key needs no activation, so it counts as activated. No activation code is cached.
        if (!manager.IsActivationRequired)
        {
            var snapshot = CreateSnapshot(
                status: "activation_not_required",
                activationRequired: false,
                isActivated: true,
                cacheFilePath: cacheFilePath,
                source: "license_key",
                lastAttemptUtc: null,
                nextAttemptUtc: null,
                lastErrorType: null,
                lastErrorMessage: null);
            state.Update(snapshot);
            UpsertCache(cacheFilePath, licenseKeyHash, installationId, manager, null, snapshot);
            return state;
        }

        try
        {
            // Null when the cache has no entry for this key hash and installation. The
            // null-conditional reads below then give null, and TryApplyActivationCode returns
            // false for a null code.
            var cache = ReadCacheEntry(cacheFilePath, licenseKeyHash, installationId);

            // A cached code counts only if the manager reports the key as activated after applying
            // it. A stale or rejected code falls through to the next source.
            if (TryApplyActivationCode(manager, cache?.ActivationCode))
            {
                var snapshot = CreateSnapshot(
                    status: "activated_from_automation_cache",
                    activationRequired: true,
                    isActivated: true,
                    cacheFilePath: cacheFilePath,
                    source: "automation_cache",
                    lastAttemptUtc: cache?.LastAttemptUtc,
                    nextAttemptUtc: null,
                    lastErrorType: null,
                    lastErrorMessage: null);
                state.Update(snapshot);
                UpsertCache(cacheFilePath, licenseKeyHash, installationId, manager, cache?.ActivationCode, snapshot);
                return state;
            }

            if (TryApplyExistingNorvoFenActivation(manager, out var existingActivationCode, out var existingSource))
            {
                // Puts the code found in the settings files into the connector under the same name
                // that TryActivateOnline later reads back.
                connector.StoreLicenseValue("LicenseActivationCode", existingActivationCode);
                var snapshot = CreateSnapshot(
                    status: "activated_from_existing_norvofen",
                    activationRequired: true,
                    isActivated: true,
                    cacheFilePath: cacheFilePath,
                    source: existingSource,
                    lastAttemptUtc: now,
                    nextAttemptUtc: null,
                    lastErrorType: null,
                    lastErrorMessage: null);
                state.Update(snapshot);
                UpsertCache(cacheFilePath, licenseKeyHash, installationId, manager, existingActivationCode, snapshot);
                return state;
            }

            // A cached next-attempt time in the future skips the online attempt. The cache is not
            // written here, so the stored error and schedule stay as they were.
            if (!AutomationActivationRetryPolicy.IsAttemptDue(cache?.NextAttemptUtc, now))
            {
                var snapshot = CreateSnapshot(
                    status: "basic_only_retry_deferred",
                    activationRequired: true,
                    isActivated: false,
                    cacheFilePath: cacheFilePath,
                    source: "automation_cache",
                    lastAttemptUtc: cache?.LastAttemptUtc,
                    nextAttemptUtc: cache?.NextAttemptUtc,
                    lastErrorType: cache?.LastErrorType,
                    lastErrorMessage: cache?.LastErrorMessage);
                state.Update(snapshot);
                return state;
            }

            // Written to the cache before the background attempt starts. If the process stops
            // during the attempt, the next start sees the next-attempt time and defers instead of
            // retrying at once.
            var scheduledSnapshot = CreateSnapshot(
                status: "basic_only_activation_scheduled",
                activationRequired: true,
                isActivated: false,
                cacheFilePath: cacheFilePath,
                source: "online_activation",
                lastAttemptUtc: now,
                nextAttemptUtc: AutomationActivationRetryPolicy.CalculateNextAttemptUtc(now, retryDelayHours),
                lastErrorType: null,
                lastErrorMessage: null);
            state.Update(scheduledSnapshot);
            UpsertCache(cacheFilePath, licenseKeyHash, installationId, manager, null, scheduledSnapshot);

            // Fire-and-forget: the task is not awaited. The returned state shows "scheduled" until
            // TryActivateOnline replaces the snapshot.
            _ = Task.Run(() => TryActivateOnline(manager, connector, state, cacheFilePath, licenseKeyHash, installationId, retryDelayHours));
            return state;
        }
        catch (Exception ex)
        {
            // Covers failures while reading the cache or probing codes. A next-attempt time is
            // still set, so the following start waits the retry delay.
            AutomationServerLog.Warning($"License activation best-effort setup failed: {ex.GetType().Name}: {ex.Message}");
            var snapshot = CreateSnapshot(
                status: "basic_only_activation_probe_failed",
                activationRequired: true,
                isActivated: false,
                cacheFilePath: cacheFilePath,
                source: "startup_probe",
                lastAttemptUtc: now,
                nextAttemptUtc: AutomationActivationRetryPolicy.CalculateNextAttemptUtc(now, retryDelayHours),
                lastErrorType: ex.GetType().Name,
                lastErrorMessage: Truncate(ex.Message));
            state.Update(snapshot);
            UpsertCache(cacheFilePath, licenseKeyHash, installationId, manager, null, snapshot);
            return state;
        }
    }

    /// <summary>
    /// Precedence: the "activation-cache-file" setting, then
    /// "AutomationServer:ActivationCacheFile", then the ZP_AUTOMATION_ACTIVATION_CACHE_FILE
    /// environment variable. If all are blank, the path falls back to a fixed path under local
    /// application data.
    /// </summary>
    public static string GetCacheFilePath(IConfiguration configuration)
    {
        var configured =
            configuration["activation-cache-file"] ??
            configuration["AutomationServer:ActivationCacheFile"] ??
            Environment.GetEnvironmentVariable("ZP_AUTOMATION_ACTIVATION_CACHE_FILE");

        if (!string.IsNullOrWhiteSpace(configured))
        {
            // Trimmed and expanded, so a value such as %LOCALAPPDATA%\x.json resolves to a real
            // folder.
            return Environment.ExpandEnvironmentVariables(configured.Trim());
        }

        var localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        return Path.Combine(
            localAppData,
            "NorvoFen",
            "AutomationServer",
            "Licensing",
            "activation-cache.json");
    }

    /// <summary>
    /// Runs on a thread-pool thread. Both outcomes replace the shared state's snapshot and upsert
    /// the cache, so failures are recorded there as well as in the log.
    /// </summary>
    private static void TryActivateOnline(
        LicenseManager manager,
        InMemoryLicensingAppHostConnector connector,
        AutomationLicenseActivationState state,
        string cacheFilePath,
        string licenseKeyHash,
        string installationId,
        double retryDelayHours)
    {
        var now = DateTime.UtcNow;

        try
        {
            AutomationServerLog.Info("Starting best-effort headless license activation.");
            manager.ActivateLicense(new AutomationHeadlessLicensingCallback(manager));

            // ActivateLicense returning without an exception is not taken as success. Only the
            // manager's activated flag is.
            if (!manager.IsLicenseKeyActivated)
            {
                throw new InvalidOperationException("Die Online-Aktivierung hat keinen gültigen Aktivierungsstatus geliefert.");
            }

            // Persisted first, so the code can then be read back from the connector and copied
            // into the cache entry.
            manager.StoreLicenseToPersistentStorage();

            // If the stored value is not a string, it becomes null, and UpsertCache keeps whatever
            // code the entry already had.
            var storedCode = connector.RestoreLicenseValue("LicenseActivationCode") as string;
            var snapshot = CreateSnapshot(
                status: "activated_online",
                activationRequired: true,
                isActivated: true,
                cacheFilePath: cacheFilePath,
                source: "online_activation",
                lastAttemptUtc: now,
                nextAttemptUtc: null,
                lastErrorType: null,
                lastErrorMessage: null);
            state.Update(snapshot);
            UpsertCache(cacheFilePath, licenseKeyHash, installationId, manager, storedCode, snapshot);
            AutomationServerLog.Info("Best-effort headless license activation succeeded.");
        }
        catch (Exception ex)
        {
            // On failure no code is passed, so a previously cached code is kept. A next-attempt
            // time is set from the configured delay.
            var snapshot = CreateSnapshot(
                status: "basic_only_activation_failed",
                activationRequired: true,
                isActivated: false,
                cacheFilePath: cacheFilePath,
                source: "online_activation",
                lastAttemptUtc: now,
                nextAttemptUtc: AutomationActivationRetryPolicy.CalculateNextAttemptUtc(now, retryDelayHours),
                lastErrorType: ex.GetType().Name,
                lastErrorMessage: Truncate(ex.Message));
            state.Update(snapshot);
            UpsertCache(cacheFilePath, licenseKeyHash, installationId, manager, null, snapshot);
            AutomationServerLog.Warning($"Best-effort headless license activation failed: {ex.GetType().Name}: {ex.Message}");
        }
    }

    /// <summary>
    /// Returns the first candidate that the manager accepts, and the path of the file it came from.
    /// Files are tried in the order GetExistingNorvoFenSettingsFiles yields them, and candidates in
    /// document order.
    /// </summary>
    private static bool TryApplyExistingNorvoFenActivation(
        LicenseManager manager,
        out string activationCode,
        out string source)
    {
        foreach (var filePath in GetExistingNorvoFenSettingsFiles())
        {
            foreach (var candidate in ReadActivationCodeCandidates(filePath))
            {
                if (TryApplyActivationCode(manager, candidate))
                {
                    activationCode = candidate;
                    source = filePath.FullName;
                    return true;
                }
            }
        }

        activationCode = string.Empty;
        source = string.Empty;
        return false;
    }

    /// <summary>
    /// Yields the per-user settings file before the shared settings.xml, and only files that exist.
    /// Nothing is yielded if the documents folder is unknown.
    /// </summary>
    private static IEnumerable<FileInfo> GetExistingNorvoFenSettingsFiles()
    {
        var myDocuments = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        if (string.IsNullOrWhiteSpace(myDocuments))
        {
            yield break;
        }

        var settingsFolder = Path.Combine(
            myDocuments,
            RuntimeBaseConfiguration.ApplicationTitle,
            "Settings");
        var userOnly = $"settings-{Environment.UserName}@{Environment.UserDomainName}.xml".ToLowerInvariant();
        var candidates = new[]
        {
            Path.Combine(settingsFolder, userOnly),
            Path.Combine(settingsFolder, "settings.xml")
        };

        foreach (var candidate in candidates)
        {
            var fileInfo = new FileInfo(candidate);
            if (fileInfo.Exists)
            {
                yield return fileInfo;
            }
        }
    }

    private static IEnumerable<string> ReadActivationCodeCandidates(FileInfo filePath)
    {
        XDocument document;
        try
        {
            // The sharing flags let the file be read while another process has it open for writing
            // or deletion.
            using var stream = new FileStream(filePath.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
            document = XDocument.Load(stream);
        }
        catch (Exception ex)
        {
            AutomationServerLog.Warning($"Could not read existing NorvoFen activation file '{filePath.FullName}': {ex.GetType().Name}: {ex.Message}");
            // An unreadable or malformed file yields no candidates, so the search moves on to the
            // next file.
            return Array.Empty<string>();
        }

        var candidates = new List<string>();

        // Two matching forms are accepted: an element named LicenseActivationCode, or any element
        // whose first "key"/"name" attribute equals that name. In both forms the "value" attribute
        // wins over the element text. One element can match both ways and add the same value
        // twice; duplicates only cause a repeated attempt.
        foreach (var element in document.Descendants())
        {
            if (IsLicenseActivationName(element.Name.LocalName))
            {
                var value = element.Attribute("value")?.Value ?? element.Value;
                if (!string.IsNullOrWhiteSpace(value))
                {
                    candidates.Add(value.Trim());
                }
            }

            // Only the first attribute named key or name, in any case, is checked.
            var attributeName = element.Attributes()
                .FirstOrDefault(attribute =>
                    attribute.Name.LocalName.Equals("key", StringComparison.OrdinalIgnoreCase) ||
                    attribute.Name.LocalName.Equals("name", StringComparison.OrdinalIgnoreCase));
            if (attributeName is not null && IsLicenseActivationName(attributeName.Value))
            {
                var value = element.Attribute("value")?.Value ?? element.Value;
                if (!string.IsNullOrWhiteSpace(value))
                {
                    candidates.Add(value.Trim());
                }
            }
        }

        return candidates;
    }

    private static bool IsLicenseActivationName(string value)
    {
        return string.Equals(value, "LicenseActivationCode", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Blank input returns false without touching the manager. An exception from the manager is
    /// logged and also gives false, so callers can move on to the next candidate.
    /// </summary>
    private static bool TryApplyActivationCode(LicenseManager manager, string? activationCode)
    {
        if (string.IsNullOrWhiteSpace(activationCode))
        {
            return false;
        }

        try
        {
            manager.SetActivationKey(activationCode.Trim());
            return manager.IsLicenseKeyActivated;
        }
        catch (Exception ex)
        {
            AutomationServerLog.Warning($"Could not apply license activation code: {ex.GetType().Name}: {ex.Message}");
            return false;
        }
    }

    /// <summary>
    /// Matches on both key hash and installation ID, ignoring case, and returns the first match.
    /// </summary>
    private static AutomationLicenseActivationCacheEntry? ReadCacheEntry(string cacheFilePath, string licenseKeyHash, string installationId)
    {
        lock (CacheSync)
        {
            var cache = ReadCache(cacheFilePath);
            return cache.Entries.FirstOrDefault(entry =>
                string.Equals(entry.LicenseKeyHash, licenseKeyHash, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(entry.InstallationId, installationId, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// Finds or creates the entry for this key hash and installation, copies the snapshot into it,
    /// and rewrites the whole file under the cache lock.
    /// </summary>
    private static void UpsertCache(
        string cacheFilePath,
        string licenseKeyHash,
        string installationId,
        LicenseManager manager,
        string? activationCode,
        AutomationLicenseActivationSnapshot snapshot)
    {
        lock (CacheSync)
        {
            var cache = ReadCache(cacheFilePath);
            var entry = cache.Entries.FirstOrDefault(item =>
                string.Equals(item.LicenseKeyHash, licenseKeyHash, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(item.InstallationId, installationId, StringComparison.OrdinalIgnoreCase));

            if (entry is null)
            {
                entry = new AutomationLicenseActivationCacheEntry();
                cache.Entries.Add(entry);
            }

            entry.LicenseKeyHash = licenseKeyHash;
            entry.InstallationId = installationId;
            // Hardware and version details are refreshed from the manager on every upsert, not
            // only on activation.
            entry.HardwareId = manager.CurrentHardwareID;
            entry.VersionName = manager.CurrentVersionName ?? manager.CurrentVersion?.Name;
            entry.VersionType = manager.CurrentVersion?.VersionType.ToString();
            entry.Status = snapshot.Status;
            // A blank code never erases a stored one. Failed or deferred outcomes therefore keep
            // the last good code for the next start.
            entry.ActivationCode = string.IsNullOrWhiteSpace(activationCode) ? entry.ActivationCode : activationCode;
            // Set to the current time on every activated upsert, so a reload from the cache also
            // moves this time forward.
            entry.ActivatedUtc = snapshot.IsActivated ? DateTime.UtcNow : entry.ActivatedUtc;
            // Schedule and error fields are always taken from the snapshot. A success clears the
            // previous error and the next-attempt time.
            entry.LastAttemptUtc = snapshot.LastAttemptUtc;
            entry.NextAttemptUtc = snapshot.NextAttemptUtc;
            entry.LastErrorType = snapshot.LastErrorType;
            entry.LastErrorMessage = snapshot.LastErrorMessage;
            entry.UpdatedUtc = DateTime.UtcNow;

            WriteCache(cacheFilePath, cache);
        }
    }

    /// <summary>
    /// A missing, empty, null-deserializing or unreadable file all give an empty cache. The next
    /// write then replaces the file's contents.
    /// </summary>
    private static AutomationLicenseActivationCacheFile ReadCache(string cacheFilePath)
    {
        if (!File.Exists(cacheFilePath))
        {
            return new AutomationLicenseActivationCacheFile { SchemaVersion = CurrentSchemaVersion };
        }

        try
        {
            var json = File.ReadAllText(cacheFilePath);
            var cache = JsonSerializer.Deserialize<AutomationLicenseActivationCacheFile>(json, JsonOptions);
            if (cache is null)
            {
                return new AutomationLicenseActivationCacheFile { SchemaVersion = CurrentSchemaVersion };
            }

            cache.SchemaVersion = CurrentSchemaVersion;
            // Guards against JSON that sets "Entries" to null.
            cache.Entries ??= new List<AutomationLicenseActivationCacheEntry>();
            return cache;
        }
        catch (Exception ex)
        {
            AutomationServerLog.Warning($"Could not read license activation cache '{cacheFilePath}': {ex.GetType().Name}: {ex.Message}");
            return new AutomationLicenseActivationCacheFile { SchemaVersion = CurrentSchemaVersion };
        }
    }

    /// <summary>
    /// Creates the folder if needed. Write failures are only logged, so activation still proceeds
    /// without a cache.
    /// </summary>
    private static void WriteCache(string cacheFilePath, AutomationLicenseActivationCacheFile cache)
    {
        try
        {
            var folder = Path.GetDirectoryName(cacheFilePath);
            if (!string.IsNullOrWhiteSpace(folder))
            {
                Directory.CreateDirectory(folder);
            }

            cache.SchemaVersion = CurrentSchemaVersion;
            File.WriteAllText(cacheFilePath, JsonSerializer.Serialize(cache, JsonOptions));
        }
        catch (Exception ex)
        {
            AutomationServerLog.Warning($"Could not write license activation cache '{cacheFilePath}': {ex.GetType().Name}: {ex.Message}");
        }
    }

    /// <summary>
    /// Central snapshot factory; every error message passes through Truncate here.
    /// </summary>
    private static AutomationLicenseActivationSnapshot CreateSnapshot(
        string status,
        bool activationRequired,
        bool isActivated,
        string cacheFilePath,
        string source,
        DateTime? lastAttemptUtc,
        DateTime? nextAttemptUtc,
        string? lastErrorType,
        string? lastErrorMessage)
    {
        return new AutomationLicenseActivationSnapshot(
            status,
            activationRequired,
            isActivated,
            cacheFilePath,
            source,
            lastAttemptUtc,
            nextAttemptUtc,
            lastErrorType,
            Truncate(lastErrorMessage));
    }

    /// <summary>
    /// Same precedence as the cache path: the command-line style key, then the section key, then
    /// the environment variable.
    /// </summary>
    private static double GetRetryDelayHours(IConfiguration configuration)
    {
        var configured =
            configuration["activation-retry-hours"] ??
            configuration["AutomationServer:ActivationRetryHours"] ??
            Environment.GetEnvironmentVariable("ZP_AUTOMATION_ACTIVATION_RETRY_HOURS");

        // Parsed with invariant culture. "1.5" gives 1.5 hours, while "0", "-2", "abc" or no value
        // give the default of 24.
        return double.TryParse(configured, NumberStyles.Float, CultureInfo.InvariantCulture, out var parsed) && parsed > 0
            ? parsed
            : 24d;
    }

    /// <summary>
    /// Null, empty or whitespace input is returned unchanged. A 600-character message is cut to its
    /// first 500 characters.
    /// </summary>
    private static string? Truncate(string? value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return value;
        }

        return value.Length <= MaxStoredErrorLength
            ? value
            : value[..MaxStoredErrorLength];
    }

    /// <summary>
    /// Root JSON object of the cache file, holding one entry per key hash and installation pair.
    /// </summary>
    private sealed class AutomationLicenseActivationCacheFile
    {
        public int SchemaVersion { get; set; } = CurrentSchemaVersion;

        public List<AutomationLicenseActivationCacheEntry> Entries { get; set; } = new();
    }

    /// <summary>
    /// Per-license record. The key hash and installation ID form the lookup key, and the remaining
    /// fields mirror the latest snapshot.
    /// </summary>
    private sealed class AutomationLicenseActivationCacheEntry
    {
        public string? LicenseKeyHash { get; set; }

        public string? InstallationId { get; set; }

        public string? HardwareId { get; set; }

        public string? ActivationCode { get; set; }

        public DateTime? ActivatedUtc { get; set; }

        public string? Status { get; set; }

        public DateTime? LastAttemptUtc { get; set; }

        public DateTime? NextAttemptUtc { get; set; }

        public string? LastErrorType { get; set; }

        public string? LastErrorMessage { get; set; }

        public string? VersionName { get; set; }

        public string? VersionType { get; set; }

        public DateTime? UpdatedUtc { get; set; }
    }
}
