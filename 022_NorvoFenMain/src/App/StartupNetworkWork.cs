/*
 * Records startup timing of the first backend connectivity probe and, in UI test mode only, swaps
 * the probe transport for canned results. RecordShellReady and CheckAsync write timestamps and the
 * latest probe task under Sync, while the test transport counts its calls with Interlocked.
 * GetUiTestSnapshot reads all of this under the same lock. ConfigureUiTestTransport reads the mode
 * from an environment variable, and SetUiTestTransport installs or removes the fake probe.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.App;

namespace NorvoFen.Main.App;

internal static class StartupNetworkWork
{
    private static readonly object Sync = new();
    private static DateTimeOffset? shellReadyUtc;
    private static DateTimeOffset? firstProbeStartedUtc;
    private static DateTimeOffset? firstProbeCompletedUtc;
    private static string firstFailure;
    private static Task<ConnectivityResult> latestProbe;
    /// <summary>
    /// Null means the real probe is in use; otherwise it holds the last accepted test mode name.
    /// </summary>
    private static string testMode;
    private static int transportCalls;

    internal static bool IsTestTransportActive => testMode != null;

    internal static void ConfigureUiTestTransport()
    {
        if (!ProducerCommandLineInfo.Current.WantUiTestMode)
        {
            return;
        }

        string mode = Environment.GetEnvironmentVariable("ZP_UITEST_STARTUP_CONNECTIVITY");
        if (!string.IsNullOrWhiteSpace(mode))
        {
            SetUiTestTransport(mode);
        }
    }

    internal static void SetUiTestTransport(string mode)
    {
        if (!ProducerCommandLineInfo.Current.WantUiTestMode)
        {
            throw new InvalidOperationException("Startup fixtures require UI test mode.");
        }

        if (mode == "real")
        {
            testMode = null;
            InternetConnectionChecker.SetBackendProbeForUiTest(null);
            return;
        }

        // An unknown mode throws here, before testMode or the probe override are touched, so the
        // previous setup stays in place.
        ConnectivityFailure failure = mode switch
        {
            "timeout" or "ready" => ConnectivityFailure.None,
            "proxy" => ConnectivityFailure.ProxyAuthenticationRequired,
            "unavailable" => ConnectivityFailure.ServiceUnavailable,
            "offline" => ConnectivityFailure.NetworkUnavailable,
            _ => throw new ArgumentOutOfRangeException(nameof(mode))
        };

        testMode = mode;
        InternetConnectionChecker.SetBackendProbeForUiTest(_ =>
        {
            Interlocked.Increment(ref transportCalls);
            // The "timeout" mode returns a task that is never completed, so anything awaiting the
            // probe stays pending; its mapped failure is unused.
            if (mode == "timeout")
            {
                var never = new TaskCompletionSource<ConnectivityResult>(TaskCreationOptions.RunContinuationsAsynchronously);
                return never.Task;
            }

            return Task.FromResult(new ConnectivityResult(failure, "UiTest"));
        });
    }

    internal static void RecordShellReady()
    {
        lock (Sync)
        {
            // The ??= operator keeps the first call's time, so later calls only log, and the
            // logged time is read separately from the stored one.
            shellReadyUtc ??= DateTimeOffset.UtcNow;
        }

        LogAndTraceHelper.LogInfo(
            "[StartupNetwork] Shell ready UTC=" + DateTime.UtcNow.ToString("O") + "; optional network work may start.");
    }

    /// <summary>
    /// Every call replaces latestProbe. Only calls with startup set write the first-probe fields,
    /// and each such call overwrites them, so they reflect the most recent startup probe. If the
    /// exit token is already cancelled, Task.Run yields a cancelled task.
    /// </summary>
    internal static Task<ConnectivityResult> CheckAsync(bool startup = false, bool force = false)
    {
        Task<ConnectivityResult> task = Task.Run(async () =>
        {
            if (startup)
            {
                lock (Sync)
                {
                    firstProbeStartedUtc = DateTimeOffset.UtcNow;
                }
            }

            ConnectivityResult result = await InternetConnectionChecker
                .CheckBackendAsync(force, MainHost.Instance.IsExitingToken).ConfigureAwait(false);
            if (startup)
            {
                lock (Sync)
                {
                    firstProbeCompletedUtc = DateTimeOffset.UtcNow;
                    firstFailure = result.Failure.ToString();
                }
            }

            return result;
        }, MainHost.Instance.IsExitingToken);

        lock (Sync)
        {
            latestProbe = task;
        }

        return task;
    }

    internal static object GetUiTestSnapshot()
    {
        if (!ProducerCommandLineInfo.Current.WantUiTestMode)
        {
            throw new InvalidOperationException("Startup fixtures require UI test mode.");
        }

        using Process process = Process.GetCurrentProcess();
        lock (Sync)
        {
            return new
            {
                shellReadyUtc,
                firstProbeStartedUtc,
                firstProbeCompletedUtc,
                firstFailure,
                testMode,
                liveEnabled = Environment.GetEnvironmentVariable("ZP_UITEST_CONNECTIVITY_LIVE") == "1",
                transportCalls = Volatile.Read(ref transportCalls),
                pending = latestProbe != null && !latestProbe.IsCompleted,
                finalFailure = latestProbe?.IsCompletedSuccessfully == true ? latestProbe.Result.Failure.ToString() : null,
                uptimeMs = (DateTime.Now - process.StartTime).TotalMilliseconds
            };
        }
    }
}
