using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace NorvoFen.Main.BuildPublish.Central;

/// <summary>
/// Waits, off the UI thread, until the background work a build must not overlap has ended (the
/// thread pool is idle), at most <see cref="DefaultTimeout"/>; false when it did not end in time.
/// </summary>
internal static class BuildPreparationWaiter
{
    public static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(60);

    private static readonly TimeSpan Slice = TimeSpan.FromMilliseconds(250);

    /// <param name="waitForIdle">Waits at most the given time; true when idle.</param>
    public static Task<bool> WaitAsync(Func<TimeSpan, bool> waitForIdle, CancellationToken cancellationToken)
    {
        if (waitForIdle == null) throw new ArgumentNullException(nameof(waitForIdle));

        return Task.Run(() =>
        {
            // Waited in short slices, so that a cancel is noticed while waiting.
            var stopwatch = Stopwatch.StartNew();
            while (stopwatch.Elapsed < DefaultTimeout)
            {
                cancellationToken.ThrowIfCancellationRequested();
                if (waitForIdle(Slice)) return true;
            }

            return false;
        }, cancellationToken);
    }
}
