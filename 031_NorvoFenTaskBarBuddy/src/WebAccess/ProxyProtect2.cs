/*
 * A second copy of ProxyProtect's retry loop for delegates that take no WebClient. It reuses
 * ProxyProtect's retry limit, its retry decision and its cleanup step. Its public entry passes a
 * dialog callback that always returns false, so an HTTP 407 ends in the original WebException.
 * Receive and protocol failures on the first attempt are still retried.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.TaskBarBuddy.WebAccess
{
    static class ProxyProtect2
    {
        public delegate void ProxyMethodToProtectDelegate();

        private delegate bool ConfigureProxyDelegate();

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
        /// syncInvoke still marshals to the form's thread, but the delegate it runs only sets
        /// result to false.
        /// </summary>
        public static void DoProxyProtect(Form currentForm, ProxyMethodToProtectDelegate d1)
        {
            DoProxyProtect(d1, () =>
            {
                var result = false;

                syncInvoke(currentForm, delegate
                {
                    result = false;
                });

                return result;
            });
        }

        /// <summary>
        /// Private overload reached only from the public method above, which passes the callback.
        /// Apart from taking a parameterless callback, it behaves like ProxyProtect.doProxyProtect.
        /// </summary>
        private static void DoProxyProtect(ProxyMethodToProtectDelegate d1, ConfigureProxyDelegate d2)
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

                    // Shares ProxyProtect.MaxRetryCount, so changing it there also changes this
                    // loop.
                    if (cnt > ProxyProtect.MaxRetryCount)
                    {
                        LogAndTraceHelper.LogWarn($"Caught 407 for the {cnt}th time. canceling.");
                        throw;
                    }

                    // Same decision as in ProxyProtect: a first receive or protocol failure is
                    // retried, 407 goes to the callback, and anything else rethrows.
                    var res = ProxyProtect.WantShowProxyDialog(webEx, cnt);

                    switch (res)
                    {
                        case ProxyProtect.WantShowTestResult.ShowProxyDialog:
                            LogAndTraceHelper.LogWarn("HTTP 407 returned. Showing proxy dialog now.");

                            if (d2 == null || !d2())
                            {
                                Trace.TraceInformation("Proxy dialog canceled. Finish.");
                                throw;
                            }
                            break;

                        case ProxyProtect.WantShowTestResult.Throw:
                            LogAndTraceHelper.LogInfo("Proxy should not be shown. Throwing.");

                            throw;

                        case ProxyProtect.WantShowTestResult.TryAgain:
                            LogAndTraceHelper.LogInfo("Proxy should not be shown. Sleeping and trying again.");
                            ProxyProtect.SleepAndCleanup();
                            break;

                        default:
                            throw new ArgumentOutOfRangeException(nameof(res), res, null);
                    }
                }
            }
        }
    }
}
