/*
 * Runs a web request delegate in a retry loop that reacts to WebException. On HTTP 407 it can ask
 * the user for proxy settings; on a first receive or protocol failure it retries; anything else is
 * rethrown. The retry decision lives in WantShowProxyDialog and SleepAndCleanup, which
 * ProxyProtect2 also uses. Only the synchronous WebClient variant shows a real proxy dialog; the
 * async variant's dialog callback always answers false, so a 407 there ends in a rethrow.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using ZetaShortPaths;

namespace NorvoFen.TaskBarBuddy.WebAccess
{
    static class ProxyProtect
    {
        /// <summary>
        /// The loop throws once cnt exceeds this value, so up to 11 attempts run in total.
        /// </summary>
        internal const int MaxRetryCount = 10;

        public delegate void ProxyMethodToProtectDelegate();

        public delegate Task ProxyMethodToProtectDelegateAsync();

        private delegate bool ConfigureProxyDelegate3(WebClient client);

        private delegate bool ConfigureProxyDelegate2();

        /// <summary>
        /// The dialog runs on currentForm's UI thread. On OK, the chosen proxy is stored in the
        /// shared WebServiceManager and applied to this client, so the retry uses it.
        /// </summary>
        public static void DoProxyProtect(WebClient client, Control currentForm, ProxyMethodToProtectDelegate d1)
        {
            doProxyProtect(client, d1, client1 =>
            {
                var result = false;

                syncInvoke(currentForm, delegate
                {
                    using (var cfps = new ConfigureWebServiceProxyServerForm())
                    {
                        cfps.SetWebProxy(WebServiceManager.Current.WebProxy);

                        if (cfps.ShowDialog(currentForm) == DialogResult.OK)
                        {
                            WebServiceManager.Current.SetProxySettings(cfps.GetWebProxy());
                            client1.Proxy = WebServiceManager.Current.WebProxy;
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                });

                return result;
            });
        }

        /// <summary>
        /// Only WebException is caught, so any other exception ends the loop on the first attempt.
        /// A null d1 returns without doing anything.
        /// </summary>
        private static void doProxyProtect(WebClient client, ProxyMethodToProtectDelegate d1, ConfigureProxyDelegate3 d2)
        {
            if (d1 == null)
                return;

            int cnt = 0;

            while (true)
            {
                cnt++;

                try
                {
                    d1();
                    return;
                }
                catch (WebException webEx)
                {
                    LogAndTraceHelper.LogWarn($"{cnt}. time caught web exception {webEx.Message} (Status {webEx.Status}).");

                    // This check comes before the 407 handling, so even a dialog the user
                    // confirmed cannot extend the loop beyond 11 attempts.
                    if (cnt > MaxRetryCount)
                    {
                        LogAndTraceHelper.LogWarn($"Caught 407 for the {cnt}th time. canceling.");
                        throw;
                    }

                    var res = WantShowProxyDialog(webEx, cnt);

                    switch (res)
                    {
                        case WantShowTestResult.ShowProxyDialog:
                            LogAndTraceHelper.LogWarn("HTTP 407 returned. Showing proxy dialog now.");

                            // A missing callback or a cancelled dialog rethrows the original
                            // WebException.
                            if (d2 == null || !d2(client))
                            {
                                Trace.TraceInformation("Proxy dialog canceled. Finish.");
                                throw;
                            }
                            break;

                        case WantShowTestResult.Throw:
                            LogAndTraceHelper.LogInfo("Proxy should not be shown. Throwing.");

                            throw;

                        case WantShowTestResult.TryAgain:
                            LogAndTraceHelper.LogInfo("Proxy should not be shown. Sleeping and trying again.");
                            // After the cleanup, break leaves only the switch, so the while loop
                            // runs d1 again.
                            SleepAndCleanup();
                            break;

                        default:
                            throw new ArgumentOutOfRangeException(nameof(res), res, null);
                    }
                }
            }
        }

        /// <summary>
        /// Marshals del onto the control's thread when called from another thread. Otherwise,
        /// including when control is null, it runs inline.
        /// </summary>
        private static void syncInvoke(ISynchronizeInvoke control, MethodInvoker del)
        {
            if (control != null && control.InvokeRequired)
            {
                control.Invoke(del, null);
            }
            else
            {
                del();
            }
        }

        /// <summary>
        /// The callback below always yields false, so a 407 ends in the original WebException
        /// instead of a dialog.
        /// </summary>
        public static async Task DoProxyProtectAsync(Control currentForm, ProxyMethodToProtectDelegateAsync d1)
        {
            await doProxyProtectAsync(d1, () =>
            {
                var result = false;

                syncInvoke(currentForm, delegate
                {
                    result = false;
                });

                return result;
            });
        }

        private static async Task doProxyProtectAsync(ProxyMethodToProtectDelegateAsync d1, ConfigureProxyDelegate2 d2)
        {
            if (d1 == null)
                return;

            int cnt = 0;

            while (true)
            {
                cnt++;

                try
                {
                    await d1();
                    return;
                }
                catch (WebException webEx)
                {
                    LogAndTraceHelper.LogWarn($"{cnt}. time caught web exception {webEx.Message} (Status {webEx.Status}).");

                    if (cnt > MaxRetryCount)
                    {
                        LogAndTraceHelper.LogWarn($"Caught 407 for the {cnt}th time. canceling.");
                        throw;
                    }

                    var res = WantShowProxyDialog(webEx, cnt);

                    switch (res)
                    {
                        case WantShowTestResult.ShowProxyDialog:
                            LogAndTraceHelper.LogWarn("HTTP 407 returned. Showing proxy dialog now.");

                            if (d2 == null || !d2())
                            {
                                Trace.TraceInformation("Proxy dialog canceled. Finish.");
                                throw;
                            }
                            break;

                        case WantShowTestResult.Throw:
                            LogAndTraceHelper.LogInfo("Proxy should not be shown. Throwing.");

                            throw;

                        case WantShowTestResult.TryAgain:
                            LogAndTraceHelper.LogInfo("Proxy should not be shown. Sleeping and trying again.");
                            SleepAndCleanup();
                            // continue and break both lead to the next loop pass here.
                            continue;

                        default:
                            throw new ArgumentOutOfRangeException(nameof(res), res, null);
                    }
                }
            }
        }

        /// <summary>
        /// Only forces a garbage collection through the ZetaShortPaths helper; no waiting happens
        /// in this code.
        /// </summary>
        internal static void SleepAndCleanup()
        {
            ZspSimpleFileAccessProtector.DoGarbageCollect(true, true);
        }

        internal enum WantShowTestResult
        {
            ShowProxyDialog,
            Throw,
            TryAgain
        }

        /// <summary>
        /// ReceiveFailure and ServerProtocolViolation get one retry only while retryCount is 1.
        /// From the second attempt they fall through to the 407 test. For example, two
        /// ReceiveFailures in a row give TryAgain and then Throw, unless the response carries
        /// status 407.
        /// </summary>
        internal static WantShowTestResult WantShowProxyDialog(WebException x, int retryCount)
        {
            switch (x.Status)
            {
                case WebExceptionStatus.ReceiveFailure:
                case WebExceptionStatus.ServerProtocolViolation:
                    if (retryCount <= 1)
                    {
                        return WantShowTestResult.TryAgain;
                    }
                    break;
            }

            if (x.Response is HttpWebResponse response)
            {
                if (response.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                {
                    return WantShowTestResult.ShowProxyDialog;
                }
            }

            return WantShowTestResult.Throw;
        }
    }
}
