/*
 * Answers "are we online?" at four layered levels: the local connection state, a public HTTP site,
 * the backend host, and a Ping function call on the backend service. Each level keeps its own
 * timestamp and result in static fields, and only probes again when forced or when 120 seconds
 * have passed; otherwise it returns the cached result. The higher levels call the next lower one
 * first, so a failure lower down makes every level above it report false without any network call
 * of its own. Every public method holds TypeLock for the whole check, including the blocking
 * network requests, so concurrent callers wait for each other.
 */
using System;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Threading;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.TaskBarBuddy.WebAccess.Models;

namespace NorvoFen.TaskBarBuddy.WebAccess
{
    public static class InternetConnectionChecker
    {
        /// <summary>
        /// Guards all the cached timestamps and results. The nested calls, such as
        /// IsZetaWebServerAvailable calling IsAnyPublicHttpZetaAvailable, enter it again on the
        /// same thread.
        /// </summary>
        private static readonly Lock TypeLock = new Lock();

        /// <summary>
        /// MinValue makes the first call always probe, because MinValue plus 120 seconds is still
        /// earlier than now.
        /// </summary>
        private static DateTime _lastInternetConnectionCheck = DateTime.MinValue;

        private static DateTime _lastZetaServerConnectionCheck = DateTime.MinValue;

        /// <summary>
        /// Timestamp of the last public HTTP probe made by IsAnyPublicHttpAvailable.
        /// </summary>
        private static DateTime _lastWwwGoogleDeServerConnectionCheck = DateTime.MinValue;

        /// <summary>
        /// Timestamp of the last backend host probe made by IsAnyPublicHttpZetaAvailable.
        /// </summary>
        private static DateTime _lastWwwNorvoFenComServerConnectionCheck = DateTime.MinValue;

        /// <summary>
        /// Cache lifetime shared by all four checks. For example, a check made at 10:00:00 is
        /// reused until 10:02:00, when the comparison "last + 120 s &lt;= now" becomes true.
        /// </summary>
        private const int CheckEverySeconds = 120;

        /// <summary>
        /// Each result field starts as false and is only meaningful once its matching timestamp has
        /// been set by a probe.
        /// </summary>
        private static bool _lastInternetConnectionCheckResult;

        private static bool _lastZetaServerConnectionCheckResult;

        private static bool _lastWwwGoogleDeServerConnectionCheckResult;

        private static bool _lastWwwNorvoFenComServerConnectionCheckResult;

        /// <summary>
        /// The public site to probe, from the setting "Connectivity.PublicHttpCheckUrl" (as the main
        /// program reads it; command line or App.config); null when none is set.
        /// </summary>
        private static string PublicHttpCheckUrl => Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue("Connectivity.PublicHttpCheckUrl") is string { Length: > 0 } url ? url : null;

        /// <summary>
        /// Falls back to the fixed public URL when the setting is missing or empty.
        /// </summary>
        private static string GoogleUrl => PublicHttpCheckUrl ?? "http://www.google.de";

        /// <summary>
        /// Opened as a plain GET by IsAnyPublicHttpZetaAvailable. Any response that does not throw
        /// counts as reachable.
        /// </summary>
        private const string ZetaUrl = "https://backend.nimbus-vendor.example";

        /// <summary>
        /// Win32 query of the system's connection state. The flags returned in description are not
        /// used here.
        /// </summary>
        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        private static extern bool InternetGetConnectedState(out int description, int reservedValue);

        /// <summary>
        /// Clears only the internet-level timestamp, so the next IsConnectedToInternet call probes
        /// again. The three other caches keep their timestamps.
        /// </summary>
        public static void EnsureNextCheckForced()
        {
            _lastInternetConnectionCheck = DateTime.MinValue;
        }

        /// <summary>
        /// Read from App.config on every access, so changing the setting affects the next check
        /// without a restart.
        /// </summary>
        private static bool simulateOffline
        {
            get
            {
                return ConvertHelper.ToBoolean(ConfigurationManager.AppSettings["simulateOffline"]);
            }
        }

        public static bool IsConnectedToInternet(bool forceCheck = false)
        {
            using (TypeLock.EnterScope())
            {
                // The simulated offline state is returned before the cache is consulted, and it
                // leaves both the timestamp and the cached result untouched.
                if (simulateOffline)
                {
                    LogAndTraceHelper.LogInfo($"IsConnectedToInternet: {false}.");
                    return false;
                }

                if (forceCheck || _lastInternetConnectionCheck.AddSeconds(CheckEverySeconds) <= DateTime.Now)
                {
                    // The timestamp is stored before probing, so a failed or slow probe still
                    // counts as a check and is not repeated for 120 seconds.
                    _lastInternetConnectionCheck = DateTime.Now;

                    int description;

                    if (Environment.OSVersion.Platform == PlatformID.Win32NT && !InternetGetConnectedState(out description, 0))
                    {
                        _lastInternetConnectionCheckResult = false;
                    }

                    try
                    {
                        using (var client = WebServiceManager.Current.NewWebClient())
                        {
                            // Opening the response stream and disposing it is enough. The body is
                            // never read, so success means only that the request did not throw.
                            using (var x = client.OpenRead(PublicHttpCheckUrl ?? "https://www.nimbus-vendor.example"))
                            {
                                _lastInternetConnectionCheckResult = true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Every exception type is swallowed and logged at info level. The caller
                        // only ever sees false.
                        LogAndTraceHelper.LogInfo(ex, "Ignoriere Exception beim Prüfen auf Internet-Verbindung.");

                        _lastInternetConnectionCheckResult = false;
                    }
                }

                LogAndTraceHelper.LogInfo($"IsConnectedToInternet: {_lastInternetConnectionCheckResult}.");

                return _lastInternetConnectionCheckResult;
            }
        }

        /// <summary>
        /// Probes a public HTTP site once the connection level reports online. With
        /// allowProxyProtect, the request runs inside ProxyProtect, which can retry and can ask the
        /// user for proxy settings on HTTP 407.
        /// </summary>
        public static bool IsAnyPublicHttpAvailable(bool forceCheck = false, bool allowProxyProtect = true)
        {
            using (TypeLock.EnterScope())
            {
                LogAndTraceHelper.LogInfo("[IsAnyPublicHttpAvailable] Enter.");

                if (forceCheck || _lastWwwGoogleDeServerConnectionCheck.AddSeconds(CheckEverySeconds) <= DateTime.Now)
                {
                    LogAndTraceHelper.LogInfo("[IsAnyPublicHttpAvailable] About to check.");

                    _lastWwwGoogleDeServerConnectionCheck = DateTime.Now;

                    // Called without forceCheck, so a forced public check can still rely on an
                    // internet result cached up to 120 seconds ago.
                    if (IsConnectedToInternet())
                    {
                        try
                        {
                            if (allowProxyProtect)
                            {
                                LogAndTraceHelper.LogInfo("[IsAnyPublicHttpAvailable] Proxy protect.");

                                using (var client = WebServiceManager.Current.NewWebClient())
                                {
                                    // DoProxyProtect returns only when the request succeeded;
                                    // otherwise it rethrows, and the catch below records false.
                                    ProxyProtect.DoProxyProtect(client, TaskBarBuddyHost.GetIntelligentActiveForm(), () =>
                                    {
                                        LogAndTraceHelper.LogInfo("[IsAnyPublicHttpAvailable] Protected call.");

                                        using (var x = client.OpenRead(GoogleUrl))
                                        {
                                            _lastInternetConnectionCheckResult = true;
                                        }
                                    });
                                }

                                // Reached only if the protected call did not throw.
                                _lastWwwGoogleDeServerConnectionCheckResult = true;
                            }
                            else
                            {
                                LogAndTraceHelper.LogInfo("[IsAnyPublicHttpAvailable] Direct call.");

                                using (var client = WebServiceManager.Current.NewWebClient())
                                {
                                    using (var x = client.OpenRead(GoogleUrl))
                                    {
                                        _lastInternetConnectionCheckResult = true;
                                    }
                                }

                                _lastWwwGoogleDeServerConnectionCheckResult = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            // This also catches a cancelled proxy dialog or an exhausted retry
                            // count coming from ProxyProtect.
                            LogAndTraceHelper.LogInfo(ex, $"[IsAnyPublicHttpAvailable] Ignoriere Exception beim Prüfen auf {GoogleUrl}-Webserver-Verbindung.");

                            _lastWwwGoogleDeServerConnectionCheckResult = false;
                        }
                    }
                    else
                    {
                        LogAndTraceHelper.LogInfo("[IsAnyPublicHttpAvailable] Nicht online verbunden.");
                        _lastWwwGoogleDeServerConnectionCheckResult = false;
                    }
                }
                else
                {
                    // Cache hit: the stored result below is returned unchanged.
                    LogAndTraceHelper.LogInfo($"[IsAnyPublicHttpAvailable] Not checking force check: „{forceCheck}“, " +
                        $"_lastWwwGoogleDeServerConnectionCheck.AddSeconds(CheckEverySeconds) <= DateTime.Now = „{_lastWwwGoogleDeServerConnectionCheck.AddSeconds(CheckEverySeconds) <= System.DateTime.Now}“.");
                }

                LogAndTraceHelper.LogInfo($"IsAnyPublicHttpAvailable: {_lastWwwGoogleDeServerConnectionCheckResult}.");

                return _lastWwwGoogleDeServerConnectionCheckResult;
            }
        }

        /// <summary>
        /// Same pattern as IsAnyPublicHttpAvailable, but against the backend host, and only after
        /// the public HTTP check succeeds.
        /// </summary>
        public static bool IsAnyPublicHttpZetaAvailable(bool forceCheck = false, bool allowProxyProtect = true)
        {
            using (TypeLock.EnterScope())
            {
                LogAndTraceHelper.LogInfo("[IsAnyPublicHttpZetaAvailable] Enter.");

                if (forceCheck || _lastWwwNorvoFenComServerConnectionCheck.AddSeconds(CheckEverySeconds) <= DateTime.Now)
                {
                    LogAndTraceHelper.LogInfo("[IsAnyPublicHttpZetaAvailable] About to check.");

                    _lastWwwNorvoFenComServerConnectionCheck = DateTime.Now;

                    // forceCheck is passed down, so a forced call here also refreshes the public
                    // HTTP level, which in turn uses the cached internet level.
                    if (IsAnyPublicHttpAvailable(forceCheck, allowProxyProtect))
                    {
                        try
                        {
                            if (allowProxyProtect)
                            {
                                LogAndTraceHelper.LogInfo("[IsAnyPublicHttpZetaAvailable] Proxy protect.");

                                using (var client = WebServiceManager.Current.NewWebClient())
                                {
                                    ProxyProtect.DoProxyProtect(client, TaskBarBuddyHost.GetIntelligentActiveForm(), () =>
                                    {
                                        LogAndTraceHelper.LogInfo("[IsAnyPublicHttpZetaAvailable] Protected call.");

                                        using (var x = client.OpenRead(ZetaUrl))
                                        {
                                            _lastInternetConnectionCheckResult = true;
                                        }
                                    });
                                }

                                _lastWwwNorvoFenComServerConnectionCheckResult = true;
                            }
                            else
                            {
                                LogAndTraceHelper.LogInfo("[IsAnyPublicHttpZetaAvailable] Direct call.");

                                using (var client = WebServiceManager.Current.NewWebClient())
                                {
                                    using (var x = client.OpenRead(ZetaUrl))
                                    {
                                        _lastInternetConnectionCheckResult = true;
                                    }
                                }

                                _lastWwwNorvoFenComServerConnectionCheckResult = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogAndTraceHelper.LogInfo(ex, "[IsAnyPublicHttpZetaAvailable] Ignoriere Exception beim Prüfen auf https://backend.nimbus-vendor.example-Webserver-Verbindung.");

                            _lastWwwNorvoFenComServerConnectionCheckResult = false;
                        }
                    }
                    else
                    {
                        LogAndTraceHelper.LogInfo("[IsAnyPublicHttpZetaAvailable] Nicht online verbunden.");
                        _lastWwwNorvoFenComServerConnectionCheckResult = false;
                    }
                }
                else
                {
                    LogAndTraceHelper.LogInfo($"[IsAnyPublicHttpZetaAvailable] Not checking force check: „{forceCheck}“, " +
                        $"_lastWwwNorvoFenComServerConnectionCheck.AddSeconds(CheckEverySeconds) <= DateTime.Now = „{_lastWwwNorvoFenComServerConnectionCheck.AddSeconds(CheckEverySeconds) <= System.DateTime.Now}“.");
                }

                LogAndTraceHelper.LogInfo($"IsAnyPublicHttpZetaAvailable: {_lastWwwNorvoFenComServerConnectionCheckResult}.");

                return _lastWwwNorvoFenComServerConnectionCheckResult;
            }
        }

        /// <summary>
        /// Top level: sends a "Ping" function call to the backend service once the backend host has
        /// answered plain HTTP.
        /// </summary>
        public static bool IsZetaWebServerAvailable(bool forceCheck = false, bool allowProxyProtect = true)
        {
            using (TypeLock.EnterScope())
            {
                LogAndTraceHelper.LogInfo("[IsZetaWebServerAvailable] Enter.");

                if (forceCheck || _lastZetaServerConnectionCheck.AddSeconds(CheckEverySeconds) <= DateTime.Now)
                {
                    LogAndTraceHelper.LogInfo("[IsZetaWebServerAvailable] About to check.");

                    _lastZetaServerConnectionCheck = DateTime.Now;

                    // A false result here skips building the request, and the result is set to
                    // false without contacting the service.
                    if (IsAnyPublicHttpZetaAvailable(forceCheck, allowProxyProtect))
                    {
                        var zpb = new NorvoFenBuddyCommunicationRestAccess();

                        // The Ping request carries the environment information gathered by
                        // SafeEnviornmentHelper, so every check also reads the license and
                        // installation data.
                        var fkt = new NorvoFenBuddyFunctionCallInput
                        {
                            Data = new[] { new NorvoFenBuddyPair { Name = "Function", Value = "Ping", } },
                            EnvironmentInfo = SafeEnviornmentHelper.GetSafeApplicationEnvironmentInformation(),
                        };

                        try
                        {
                            if (allowProxyProtect)
                            {
                                LogAndTraceHelper.LogInfo("[IsZetaWebServerAvailable] Proxy protect.");

                                LogAndTraceHelper.LogInfo("[IsZetaWebServerAvailable] Protected call.");

                                // This overload receives the active form. The returned value is
                                // discarded; success means only that no exception was thrown.
                                _ = zpb.CallFunction(TaskBarBuddyHost.GetIntelligentActiveForm(), fkt);

                                _lastZetaServerConnectionCheckResult = true;
                            }
                            else
                            {
                                LogAndTraceHelper.LogInfo("[IsZetaWebServerAvailable] Direct call.");

                                // Overload without a form, used when proxy prompting is not
                                // allowed.
                                _ = zpb.CallFunction(fkt);

                                _lastZetaServerConnectionCheckResult = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogAndTraceHelper.LogInfo(ex, "[IsZetaWebServerAvailable] Ignoriere Exception beim Prüfen auf Nimbus-Webserver-Verbindung.");

                            _lastZetaServerConnectionCheckResult = false;
                        }
                    }
                    else
                    {
                        LogAndTraceHelper.LogInfo("[IsZetaWebServerAvailable] Nicht online verbunden.");
                        _lastZetaServerConnectionCheckResult = false;
                    }
                }
                else
                {
                    LogAndTraceHelper.LogInfo($"[IsZetaWebServerAvailable] Not checking force check: „{forceCheck}“, _lastZetaServerConnectionCheck.AddSeconds(CheckEverySeconds) <= DateTime.Now = „{_lastZetaServerConnectionCheck.AddSeconds(CheckEverySeconds) <= System.DateTime.Now}“.");
                }

                LogAndTraceHelper.LogInfo($"IsZetaWebServerAvailable: {_lastZetaServerConnectionCheckResult}.");

                return _lastZetaServerConnectionCheckResult;
            }
        }
    }
}
