/*
 * Answers connectivity questions for the app. Three ConnectivityProbe instances sit in static
 * fields: the backend ping (a UI-test transport if one is installed, otherwise MiscRestAccess), a
 * configurable public HTTP URL, and a fixed Zeta URL; all share timing options read once from app
 * settings. The synchronous methods block on a probe. On a proxy-authentication failure, when
 * allowed, they fall back to an interactive path tied to the active form and then force the next
 * checks. EnsureNextCheckForced clears every probe cache and the resolved backend URL.
 */
using System;
using System.Configuration;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.Http;

namespace NorvoFen.Main.WebAccess
{
    public static class InternetConnectionChecker
    {
        /// <summary>
        /// Set only through SetBackendProbeForUiTest. It is accessed with Volatile because probes
        /// run the transport on thread-pool threads.
        /// </summary>
        private static Func<CancellationToken, Task<ConnectivityResult>>? uiTestTransport;

        public static void EnsureNextCheckForced()
        {
            BackendProbe.Invalidate();
            PublicHttpProbe.Invalidate();
            ZetaHttpProbe.Invalidate();
            BackendRuntime.Helper.BackendHelper.InvalidateResolvedBaseUrl();
        }

        private static bool simulateOffline { get { return ConvertHelper.ToBoolean(ConfigurationManager.AppSettings["simulateOffline"]); } }

        public static bool IsConnectedToInternet(bool forceCheck = false)
        {
            // When the simulateOffline setting is true, every probe step that calls this method
            // fails at its "Adapter" check.
            if (simulateOffline) { return false; }
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// Static initializers run in text order, so Options must stay above the probe fields;
        /// createProbe reads Options and would see null if it were declared later.
        /// </summary>
        internal static readonly ConnectivityOptions Options = loadOptions();
        private static readonly ConnectivityProbe BackendProbe = createProbe("Backend", checkBackendTransportAsync);
        private static readonly ConnectivityProbe PublicHttpProbe = createProbe("PublicHttp",
            token => checkPublicHttpAsync(Options.PublicHttpCheckUrl.AbsoluteUri, token));
        private const string ZetaUrl = "https://backend.vendor.example";
        private static readonly ConnectivityProbe ZetaHttpProbe = createProbe("ZetaHttp",
            token => checkPublicHttpAsync(ZetaUrl, token));

        public static async Task<ConnectivityResult> CheckBackendAsync(
            bool forceCheck = false,
            CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            // The public HTTP check is started without awaiting and only logs its outcome; it
            // never changes the backend result.
            if (Options.PublicHttpCheckEnabled) _ = observePublicHttpAsync(forceCheck);

            var started = System.Diagnostics.Stopwatch.GetTimestamp();
            LogAndTraceHelper.LogInfo($"[Connectivity] Begin UTC={DateTime.UtcNow:O}, force={forceCheck}.");
            try
            {
                var result = await BackendProbe.CheckAsync(forceCheck, cancellationToken).ConfigureAwait(false);
                LogAndTraceHelper.LogInfo($"[Connectivity] End UTC={DateTime.UtcNow:O}, " +
                    $"elapsedMs={System.Diagnostics.Stopwatch.GetElapsedTime(started).TotalMilliseconds:F0}, " +
                    $"failure={result.Failure}, phase={result.Phase}.");
                return result;
            }
            catch (OperationCanceledException)
            {
                LogAndTraceHelper.LogInfo($"[Connectivity] Caller canceled UTC={DateTime.UtcNow:O}, " +
                    $"elapsedMs={System.Diagnostics.Stopwatch.GetElapsedTime(started).TotalMilliseconds:F0}.");
                // Caller cancellation is rethrown. A budget timeout does not come here; it arrives
                // as a Timeout result.
                throw;
            }
        }

        internal static void SetBackendProbeForUiTest(
            Func<CancellationToken, Task<ConnectivityResult>> transport)
        {
            // Overrides are allowed only in UI test mode. Forcing the next check afterwards stops
            // cached results from the real transport being reused.
            if (!RuntimeBase.App.ProducerCommandLineInfo.Current.WantUiTestMode)
            {
                throw new InvalidOperationException("Connectivity overrides require UI test mode.");
            }
            Volatile.Write(ref uiTestTransport, transport);
            EnsureNextCheckForced();
        }

        private static Task<ConnectivityResult> checkBackendTransportAsync(CancellationToken cancellationToken)
        {
            var transport = Volatile.Read(ref uiTestTransport);
            if (transport is not null) return transport(cancellationToken);
            // Without a network adapter, the check returns NetworkUnavailable with phase "Adapter"
            // at once and makes no HTTP call.
            if (!IsConnectedToInternet()) return Task.FromResult(
                new ConnectivityResult(ConnectivityFailure.NetworkUnavailable, "Adapter"));
            return new MiscRestAccess().PingDiagnosticAsync(cancellationToken);
        }

        public static bool IsAnyPublicHttpAvailable(bool forceCheck = false, bool allowProxyProtect = true)
        {
            if (Options.PublicHttpCheckEnabled)
            {
                return checkPublicHttp(PublicHttpProbe, Options.PublicHttpCheckUrl.AbsoluteUri,
                    forceCheck, allowProxyProtect);
            }
            // When the public check is disabled, only the adapter state decides the answer.
            return IsConnectedToInternet();
        }

        internal static Task<ConnectivityResult> CheckPublicHttpDiagnosticAsync(bool forceCheck = false)
        {
            return Options.PublicHttpCheckEnabled
                ? PublicHttpProbe.CheckAsync(forceCheck)
                : Task.FromResult(new ConnectivityResult(ConnectivityFailure.None, "Disabled"));
        }

        private static async Task observePublicHttpAsync(bool forceCheck)
        {
            try
            {
                var started = System.Diagnostics.Stopwatch.GetTimestamp();
                var result = await CheckPublicHttpDiagnosticAsync(forceCheck).ConfigureAwait(false);
                LogAndTraceHelper.LogInfo($"[Connectivity] PublicHttp supplemental elapsedMs=" +
                    $"{System.Diagnostics.Stopwatch.GetElapsedTime(started).TotalMilliseconds:F0}, " +
                    $"failure={result.Failure}, phase={result.Phase}.");
            }
            catch (Exception exception)
            {
                LogDetail("PublicHttp diagnostic failed: " + exception.GetType().Name + ".");
            }
        }

        internal static void LogDetail(string message)
        {
            // Logs only when VerboseLogging is on. Logging errors are swallowed because this is
            // called from catch blocks and diagnostic callbacks.
            if (!Options.VerboseLogging) return;
            try { LogAndTraceHelper.LogInfo($"[Connectivity detail] UTC={DateTime.UtcNow:O}, {message}"); }
            catch { }
        }

        private static ConnectivityOptions loadOptions()
        {
            // Rejected keys are logged and their defaults kept. Logging failures are swallowed,
            // because an exception here would make this class's type initializer fail.
            var loaded = ConnectivityOptions.Load(key => ConfigurationManager.AppSettings[key]);
            try
            {
                foreach (var key in loaded.RejectedKeys)
                {
                    LogAndTraceHelper.LogInfo($"[Connectivity] Invalid setting {key}; using default.");
                }
                LogAndTraceHelper.LogInfo($"[Connectivity] Settings: publicHttpEnabled={loaded.PublicHttpCheckEnabled}, " +
                    $"probeTimeoutSeconds={loaded.ProbeTimeoutSeconds}, " +
                    $"successCacheSeconds={loaded.SuccessCacheSeconds}, " +
                    $"failureCacheSeconds={loaded.FailureCacheSeconds}, verbose={loaded.VerboseLogging}.");
            }
            catch { }
            return loaded;
        }

        private static ConnectivityProbe createProbe(
            string name,
            Func<CancellationToken, Task<ConnectivityResult>> transport)
        {
            return new ConnectivityProbe(
                transport,
                budget: TimeSpan.FromSeconds(Options.ProbeTimeoutSeconds),
                successCacheLifetime: TimeSpan.FromSeconds(Options.SuccessCacheSeconds),
                failureCacheLifetime: TimeSpan.FromSeconds(Options.FailureCacheSeconds),
                diagnostic: Options.VerboseLogging ? message => LogDetail(name + ": " + message) : null);
        }

        public static bool IsAnyPublicHttpZetaAvailable(bool forceCheck = false, bool allowProxyProtect = true)
        {
            return checkPublicHttp(ZetaHttpProbe, ZetaUrl, forceCheck, allowProxyProtect);
        }

        public static bool IsZetaWebServerAvailable(bool forceCheck = false, bool allowProxyProtect = true)
        {
            return CheckBackendWithProxyProtect(forceCheck, allowProxyProtect).IsAvailable;
        }

        internal static ConnectivityResult CheckBackendWithProxyProtect(bool forceCheck = false, bool allowProxyProtect = true)
        {
            // Blocks the calling thread until the backend probe finishes or its budget expires.
            var result = CheckBackendAsync(forceCheck).ConfigureAwait(false).GetAwaiter().GetResult();
            // Only a ProxyAuthenticationRequired failure with allowProxyProtect set goes on to the
            // interactive ping; every other result is returned as it is.
            if (result.IsAvailable || !allowProxyProtect || result.Failure != ConnectivityFailure.ProxyAuthenticationRequired)
            {
                return result;
            }
            try
            {
                string ping = Guid.NewGuid().ToString("D");
                var pingResult = new MiscRestAccess().Ping(
                    NorvoFen.Main.AppHost.MainHost.GetIntelligentActiveForm(),
                    new MiscCommunicationModels.MiscPingInformation { Ping = ping });
                // The caches are cleared after the interactive ping, so the next check runs afresh
                // instead of reusing the cached 407 failure.
                EnsureNextCheckForced();
                // Uses the same pong rule as the automated transport, with phase
                // "InteractivePing".
                return new ConnectivityResult(BackendConnectivityTransport.IsValidPong(ping, pingResult.Pong)
                    ? ConnectivityFailure.None : ConnectivityFailure.ServiceUnavailable, "InteractivePing");
            }
            catch (Exception exception)
            {
                LogAndTraceHelper.LogInfo($"[Connectivity] Interactive backend check failed: " +
                    $"{ConnectivityProbe.ClassifyFailure(exception).Failure}.");
                return ConnectivityProbe.ClassifyFailure(exception) with { Phase = "InteractivePing" };
            }
        }

        private static bool checkPublicHttp(
            ConnectivityProbe probe,
            string url,
            bool forceCheck,
            bool allowProxyProtect)
        {
            var result = probe.CheckAsync(forceCheck).ConfigureAwait(false).GetAwaiter().GetResult();
            if (result.IsAvailable || !allowProxyProtect || result.Failure != ConnectivityFailure.ProxyAuthenticationRequired)
            {
                return result.IsAvailable;
            }

            try
            {
                // The interactive public check counts as available when OpenRead succeeds inside
                // DoProxyProtect; the content is never read.
                using var client = WebServiceManager.Current.NewWebClient();
                NorvoFen.Main.WebAccess.ProxyProtect.DoProxyProtect(
                    client,
                    NorvoFen.Main.AppHost.MainHost.GetIntelligentActiveForm(),
                    () =>
                    {
                        using var stream = client.OpenRead(url);
                    });
                // Caches are cleared so the following automated check does not return the cached
                // proxy failure.
                EnsureNextCheckForced();
                return true;
            }
            catch (Exception exception)
            {
                LogAndTraceHelper.LogInfo($"[Connectivity] Interactive public HTTP check failed: " +
                    $"{ConnectivityProbe.ClassifyFailure(exception).Failure}.");
                return false;
            }
        }

        private static async Task<ConnectivityResult> checkPublicHttpAsync(
            string url,
            CancellationToken cancellationToken)
        {
            if (!IsConnectedToInternet()) return new ConnectivityResult(
                ConnectivityFailure.NetworkUnavailable, "Adapter");

            // The client comes from MiscRestAccess.CreateDiagnosticHttpClient and is disposed when
            // the check ends.
            using var client = MiscRestAccess.CreateDiagnosticHttpClient();
            using var response = await client.GetAsync(url,
                HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
            // Only the status code matters; the body is never read, because headers-only
            // completion is used and the response is disposed.
            response.EnsureSuccessStatusCode();
            return new ConnectivityResult(ConnectivityFailure.None, "Completed");
        }
    }
}
