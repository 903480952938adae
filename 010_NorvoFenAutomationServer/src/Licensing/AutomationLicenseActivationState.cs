/*
 * Holds the latest license activation snapshot behind a lock, so the startup code and a background
 * activation can replace it while other threads read it.
 */
using System;

namespace NorvoFen.AutomationServer.Licensing;

public sealed record AutomationLicenseActivationSnapshot(
    string Status,
    bool ActivationRequired,
    bool IsActivated,
    string CacheFilePath,
    string Source,
    DateTime? LastAttemptUtc,
    DateTime? NextAttemptUtc,
    string? LastErrorType,
    string? LastErrorMessage);

/// <summary>
/// Snapshots are immutable records. Readers get a whole snapshot, never a mix of two.
/// </summary>
public sealed class AutomationLicenseActivationState
{
    private readonly object _sync;
    private AutomationLicenseActivationSnapshot _snapshot;

    public AutomationLicenseActivationState(AutomationLicenseActivationSnapshot initialSnapshot)
    {
        _sync = new object();
        _snapshot = initialSnapshot;
    }

    public AutomationLicenseActivationSnapshot Snapshot()
    {
        lock (_sync)
        {
            return _snapshot;
        }
    }

    /// <summary>
    /// Replaces the whole snapshot; the last caller wins.
    /// </summary>
    public void Update(AutomationLicenseActivationSnapshot snapshot)
    {
        lock (_sync)
        {
            _snapshot = snapshot;
        }
    }
}
