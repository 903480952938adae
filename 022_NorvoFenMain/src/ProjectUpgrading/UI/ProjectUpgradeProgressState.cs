/*
 * Holds the shared progress state of a cancelable upgrade. Report serves as the progress callback,
 * folding payloads and token cancellation into an immutable snapshot, while Read,
 * TryRequestCancellation and Stop let other code observe the state, ask for cancellation or freeze
 * it. Every access takes the same lock and replaces the whole snapshot, so a reader never sees a
 * half-updated set of fields.
 */
#nullable enable
using System;
using System.Threading;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.Main.ProjectUpgrading.UI;

internal sealed record ProjectUpgradeProgressSnapshot(string? Text, bool CanCancel, bool CancellationRequested);

internal sealed class ProjectUpgradeProgressState
{
    private readonly CancellationToken _cancellationToken;
    private readonly object _sync;
    private ProjectUpgradeProgressSnapshot _snapshot;
    private bool _stopped;

    public ProjectUpgradeProgressState(bool canCancel, CancellationToken cancellationToken)
    {
        _cancellationToken = cancellationToken;
        _sync = new object();
        _snapshot = new ProjectUpgradeProgressSnapshot(null, canCancel, false);
    }

    public ProjectUpgradeProgressSnapshot Read()
    {
        lock (_sync)
        {
            return _snapshot;
        }
    }

    public CancelMode Report(object? payload)
    {
        lock (_sync)
        {
            // After Stop, payloads are ignored and the result only repeats whether cancellation
            // had already been requested.
            if (_stopped)
            {
                return _snapshot.CancellationRequested ? CancelMode.Cancel : CancelMode.Continue;
            }

            if (_snapshot.CancellationRequested
                || (_snapshot.CanCancel && _cancellationToken.IsCancellationRequested))
            {
                _snapshot = _snapshot with { CancellationRequested = true };
                return CancelMode.Cancel;
            }

            // A false bool turns cancellation off for good, so a later token cancellation is
            // ignored; true and other payload types change nothing.
            if (payload is bool supportsCancellation && !supportsCancellation)
            {
                _snapshot = _snapshot with { CanCancel = false };
            }
            else if (payload is string progressText && !string.IsNullOrWhiteSpace(progressText))
            {
                _snapshot = _snapshot with { Text = progressText.Trim() };
            }

            return CancelMode.Continue;
        }
    }

    public bool TryRequestCancellation()
    {
        lock (_sync)
        {
            if (_stopped || !_snapshot.CanCancel || _snapshot.CancellationRequested)
            {
                return false;
            }

            _snapshot = _snapshot with { CancellationRequested = true };
            return true;
        }
    }

    /// <summary>
    /// CancellationRequested keeps its current value, so Read still shows whether a cancel was
    /// asked for before the stop.
    /// </summary>
    public void Stop()
    {
        lock (_sync)
        {
            _stopped = true;
            _snapshot = _snapshot with { CanCancel = false };
        }
    }
}
