/*
 * Makes sure, once per process, that the backend can be reached through whatever proxy is
 * configured. It checks the connection, then the backend service, and then sends a Ping with the
 * active form, which can throw. A success sets a static flag that makes every later call return
 * immediately.
 */
using System;
using NorvoFen.CommonInterfaces;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.TaskBarBuddy.WebAccess.Models;

namespace NorvoFen.TaskBarBuddy.WebAccess
{
    static class ProxyEnsurer
    {
        /// <summary>
        /// Set only after a successful Ping and never reset. It is read and written without a lock.
        /// </summary>
        private static bool _ensured;

        public static void EnsureProxyConnected(string reason, bool throwIfNoInternetConnection = true)
        {
            if (_ensured)
            {
                // Already pinged the backend successfully.
                return;
            }

            // Check, whether PC is connected to outside world.
            if (!InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected(reason, throwIfNoInternetConnection, forceCheck: false))
            {
                // Reached only when throwIfNoInternetConnection is false; otherwise the helper has
                // already thrown.
                return;
            }

            // Check, whether the backend web server is available.
            if (!InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable(reason, throwIfNoInternetConnection, forceCheck: false))
            {
                return;
            }

            // Lets ensure nothing is in the way
            try
            {
                var accessZeta = new NorvoFenBuddyCommunicationRestAccess();

                var form = TaskBarBuddyHost.GetIntelligentActiveForm();

                var fkt = new NorvoFenBuddyFunctionCallInput
                {
                    Data = new[] { new NorvoFenBuddyPair { Name = "Function", Value = "Ping", } },
                    EnvironmentInfo = SafeEnviornmentHelper.GetSafeApplicationEnvironmentInformation(),
                };

                // The form overload is used here, the same one the checker uses when proxy
                // prompting is allowed.
                _ = accessZeta.CallFunction(form, fkt);

                _ensured = true;
            }
            catch (Exception ex)
            {
                LogAndTraceHelper.LogInfo(ex, "Fehler beim PING auf Nimbus-Webserver.");

                // With throwIfNoInternetConnection false, the failure is only logged and _ensured
                // stays false, so the next call tries again.
                if (throwIfNoInternetConnection)
                    throw;
            }
        }
    }
}
