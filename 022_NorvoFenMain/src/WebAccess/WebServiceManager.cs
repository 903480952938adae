/*
 * Serves as the central entry point for outgoing HTTP work through a lazily created singleton. It
 * hands out web clients that carry the configured proxy, downloads URLs to temporary files and
 * runs shop and server-backend API callbacks. Both executor interfaces create a client and route
 * the callback through ProxyProtect inside GuardWebServiceCall, turning a WebException into a
 * WebAccessException. The proxy is read from the system settings on every access. Its credentials
 * come from the persisted "WebServiceProxy" value, which SetProxySettings writes and flushes.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Http;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.ServerBackend.RemoteWebApi;
using NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApi;
using NorvoFen.RuntimeTaskBarBuddy;

namespace NorvoFen.Main.WebAccess
{
    //////////////////////////////////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////////////

    internal sealed partial class WebServiceManager :
        IShopWebApiCallingExecutor,
        IServerBackendWebApiCallingExecutor
    {
        /// <summary>
        /// Private so that Current is the only way to obtain an instance.
        /// </summary>
        private WebServiceManager()
        {
        }

        //////////////////////////////////////////////////////////////////////////////////

        private static readonly Lazy<WebServiceManager> CurrentInstance = new Lazy<WebServiceManager>(() => new WebServiceManager());
        /// <summary>
        /// Lazy&lt;T&gt; in its default thread-safe mode builds the instance on first access, so
        /// concurrent first calls still share one object.
        /// </summary>
        public static WebServiceManager Current => CurrentInstance.Value;

        /// <summary>
        /// Not cached: every read builds a new proxy, so a client created after SetProxySettings
        /// sees the new credentials.
        /// </summary>
        public IWebProxy WebProxy
        {
            get
            {
                // Starts from the system proxy. Of the persisted proxy only the credentials are
                // applied, not its address.
                var proxy = WebProxyHelper.SafeGetSystemWebProxy();

                // wsp may be null. The null-conditional chain then leaves cred null and the system
                // proxy is returned unchanged.
                var wsp = (PersistanceHelper.RestoreValue("WebServiceProxy") as string).DeserializeFromString<WebProxySerializator>();
                var cred = wsp?.WebProxy?.Credentials as NetworkCredential;
                if (cred != null)
                {
                    // A fresh NetworkCredential is built from the stored user name, password and
                    // domain. When there is no system proxy these credentials are dropped and null
                    // is returned.
                    var cred2 = new NetworkCredential(cred.UserName, cred.Password, cred.Domain);
                    if (proxy != null)
                    {
                        proxy.Credentials = cred2;
                    }
                }

                return proxy;
            }
            private set
            {
                // The value is serialized once, and the same string goes to persistent storage and
                // to TbbGlobalHelper.
                var serializedProxy = (new WebProxySerializator(value)).SerializeToString();
                PersistanceHelper.SaveValue("WebServiceProxy", serializedProxy);

                TbbGlobalHelper.SerializedProxy = serializedProxy;
            }
        }

        //////////////////////////////////////////////////////////////////////////////////

        public void SetProxySettings(IWebProxy webProxy)
        {
            // Goes through the private setter, which persists the proxy; the flush then writes
            // storage at once. When Storage is null, no flush happens.
            WebProxy = webProxy;

            PersistanceHelper.Storage?.Flush();
        }

        //////////////////////////////////////////////////////////////////////////////////

        public static void GuardWebServiceCall(SimpleAction action, SimpleActionFailure onFailure,
                                               SimpleActionSuccess onSuccess)
        {
            // A null action runs neither callback.
            if (action == null)
            {
                return;
            }

            // Only WebException is handled: it is logged and passed to onFailure, and onSuccess is
            // skipped. Other exceptions propagate without any callback running. An exception
            // thrown by onFailure itself also reaches the caller, which the executors below rely
            // on.
            try
            {
                action();
            }
            catch (WebException x)
            {
                x.LogError("Silently caught WebException during guarded web service call. Possibly forwarding.");
                onFailure?.Invoke(x);
                // Do not re-throw
                return;
            }

            onSuccess?.Invoke();
        }

        //////////////////////////////////////////////////////////////////////////////////

        public static async Task GuardWebServiceCallAsync(
            SimpleActionAsync action, SimpleActionFailure onFailure, SimpleActionSuccess onSuccess)
        {
            // Same contract as GuardWebServiceCall; a WebException from the awaited task is
            // handled the same way.
            if (action == null)
            {
                return;
            }

            try
            {
                await action();
            }
            catch (WebException x)
            {
                x.LogError("Silently caught WebException during guarded web service call. Possibly forwarding.");
                onFailure?.Invoke(x);
                // Do not re-throw
                return;
            }

            onSuccess?.Invoke();
        }

        //////////////////////////////////////////////////////////////////////////////////

        public ZetaTemporaryFileCreator DownloadTemporaryFile(string url, Cancelable cancelable = null)
        {
            // On success the temporary file passes to the caller, who must dispose it. On any
            // exception it is disposed here and the exception is rethrown unchanged.
            var tf = new ZetaTemporaryFileCreator();
            try
            {
                // Uses the current WebProxy; cancelable may be null.
                FromUrlDownloader.DownloadToFile(url, tf.FilePath, cancelable, WebProxy);
            }
            catch (Exception)
            {
                tf.Dispose();
                throw;
            }
            return tf;
        }

        //////////////////////////////////////////////////////////////////////////////////

        public async Task<ZetaTemporaryFileCreator> DownloadTemporaryFile(string url, CancellationToken cancellationToken)
        {
            // Same ownership rule as the synchronous overload, with cancellation through the
            // token.
            var tf = new ZetaTemporaryFileCreator();
            try
            {
                await FromUrlDownloader.DownloadToFile(url, tf.FilePath, cancellationToken, WebProxy);
            }
            catch (Exception)
            {
                tf.Dispose();
                throw;
            }

            return tf;
        }

        //////////////////////////////////////////////////////////////////////////////////

        public WebClientEnhanced NewWebClient()
        {
            // The caller owns and disposes the client. When WebProxy is null, the client keeps its
            // own default proxy setting.
            var tmp = new WebClientEnhanced();

            var proxy = this.WebProxy;
            if (proxy != null)
            {
                tmp.Proxy = proxy;
            }

            return tmp;
        }

        //////////////////////////////////////////////////////////////////////////////////

        public delegate void SimpleAction();
        public delegate Task SimpleActionAsync();
        public delegate void SimpleActionFailure(Exception x);
        public delegate void SimpleActionSuccess();

        //////////////////////////////////////////////////////////////////////////////////

        void IShopWebApiCallingExecutor.DoCallShopWebApi(ShopWebApiCalleeDelegate del)
        {
            // Runs the shop callback on a fresh client, with the currently active form as the
            // owner for ProxyProtect. A WebException is rethrown as WebAccessException with the
            // same message and the original as the inner exception. The client is disposed
            // afterwards.
            using (var client = NewWebClient())
            {
                GuardWebServiceCall(action: () =>
                {
                    ProxyProtect.DoProxyProtect(client, MainHost.GetIntelligentActiveForm(), () =>
                    {
                        del(client);
                    });
                }, onFailure: x =>
                {
                    throw new WebAccessException(x.Message, x);
                }, onSuccess: () =>
                {
                });
            }
        }

        //////////////////////////////////////////////////////////////////////////////////

        void IServerBackendWebApiCallingExecutor.DoCallServerBackendWebApi(ServerBackendWebApiCalleeDelegate del)
        {
            // Same handling as the shop executor, applied to the server-backend callback.
            using (var client = NewWebClient())
            {
                GuardWebServiceCall(action: () =>
                {
                    ProxyProtect.DoProxyProtect(client, MainHost.GetIntelligentActiveForm(), () =>
                    {
                        del(client);
                    });
                }, onFailure: x =>
                {
                    throw new WebAccessException(x.Message, x);
                }, onSuccess: () =>
                {
                });
            }
        }

        //////////////////////////////////////////////////////////////////////////////////
    }
}
