using System;
using System.ComponentModel;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using ZetaShortPaths;

namespace NorvoFen.Main.WebAccess
{
    /// <summary>
    /// Runs a web call in a retry loop: on HTTP 407 (proxy authentication required) the proxy
    /// settings are asked for and the call is made again; a receive failure or protocol violation
    /// on the first attempt is retried once; anything else is thrown.
    /// </summary>
    public static class ProxyProtect
    {
        /// <summary>
        /// The loop gives up once the attempt count exceeds this.
        /// </summary>
        internal const int MaxRetryCount = 10;

        public delegate void ProxyMethodToProtectDelegate();

        public delegate Task ProxyMethodToProtectDelegateAsync();

        /// <summary>
        /// <paramref name="client"/> is the web client or web service the call goes through; a
        /// <see cref="WebClient"/> gets the newly entered proxy before the call is retried.
        /// </summary>
        public static void DoProxyProtect<T>(this T client, Control currentForm, ProxyMethodToProtectDelegate d1)
        {
            if (d1 == null) return;

            var cnt = 0;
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
                    if (!handle(webEx, cnt, () => showProxyDialog(currentForm, client as WebClient)))
                    {
                        throw;
                    }
                }
            }
        }

        public static Task DoProxyProtectAsync(Control currentForm, ProxyMethodToProtectDelegateAsync d1) =>
            DoProxyProtectAsync(d1, () => Task.FromResult(showProxyDialog(currentForm, null)));

        /// <summary>
        /// <paramref name="showConfigureProxyDialogAsync"/> asks for the proxy settings and returns
        /// whether the user confirmed them.
        /// </summary>
        public static async Task DoProxyProtectAsync(ProxyMethodToProtectDelegateAsync d1, Func<Task<bool>> showConfigureProxyDialogAsync)
        {
            if (d1 == null) return;

            var cnt = 0;
            while (true)
            {
                cnt++;
                WebException caught;
                try
                {
                    await d1();
                    return;
                }
                catch (WebException webEx)
                {
                    caught = webEx;
                }

                var res = wantShowProxyDialog(caught, cnt);
                LogAndTraceHelper.LogWarn($"{cnt}. time caught web exception {caught.Message} (Status {caught.Status}), {res}.");

                if (cnt > MaxRetryCount || res == WantShowTestResult.Throw ||
                    res == WantShowTestResult.ShowProxyDialog && (showConfigureProxyDialogAsync == null || !await showConfigureProxyDialogAsync()))
                {
                    throw caught;
                }

                if (res == WantShowTestResult.TryAgain)
                {
                    sleepAndCleanup();
                }
            }
        }

        /// <summary>
        /// Returns true when the call is to be made again.
        /// </summary>
        private static bool handle(WebException webEx, int cnt, Func<bool> showProxyDialog)
        {
            var res = wantShowProxyDialog(webEx, cnt);
            LogAndTraceHelper.LogWarn($"{cnt}. time caught web exception {webEx.Message} (Status {webEx.Status}), {res}.");

            if (cnt > MaxRetryCount) return false;

            switch (res)
            {
                case WantShowTestResult.ShowProxyDialog:
                    return showProxyDialog();
                case WantShowTestResult.TryAgain:
                    sleepAndCleanup();
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Shows the proxy dialog on the form's thread; on OK the settings are stored for all web
        /// access and applied to the client.
        /// </summary>
        private static bool showProxyDialog(Control currentForm, WebClient client)
        {
            var result = false;

            syncInvoke(currentForm, delegate
            {
                using var frm = new ConfigureWebServiceProxyServerForm();
                frm.IsStandalone = true;
                frm.SetProxySettings(WebServiceManager.Current.WebProxy);

                if (frm.ShowDialog(currentForm) == DialogResult.OK)
                {
                    WebServiceManager.Current.SetProxySettings(frm.GetWebProxy());
                    if (client != null) client.Proxy = WebServiceManager.Current.WebProxy;
                    result = true;
                }
            });

            return result;
        }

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

        private static void sleepAndCleanup()
        {
            ZspSimpleFileAccessProtector.DoGarbageCollect(true, true);
        }

        private enum WantShowTestResult
        {
            ShowProxyDialog,
            Throw,
            TryAgain
        }

        /// <summary>
        /// A receive failure or protocol violation is retried once, on the first attempt; only a
        /// 407 response asks for proxy settings; everything else is thrown.
        /// </summary>
        private static WantShowTestResult wantShowProxyDialog(WebException x, int retryCount)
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

            if (x.Response is HttpWebResponse { StatusCode: HttpStatusCode.ProxyAuthenticationRequired })
            {
                return WantShowTestResult.ShowProxyDialog;
            }

            return WantShowTestResult.Throw;
        }
    }
}
