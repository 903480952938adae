/*
 * Holds one lazily created instance that supplies the proxy, web clients and temporary-file
 * downloads used for backend calls. The proxy is stored as a serialized string in TbbGlobalHelper.
 * Reading it rebuilds the system proxy each time and applies only the saved credentials, so
 * NewWebClient and DownloadTemporaryFile pick up setting changes on their next call.
 * GuardWebServiceCall is a static helper that turns a WebException into a failure callback.
 */
using System;
using System.Net;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.Http;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeTaskBarBuddy;
using NorvoFen.Main.WebAccess;

namespace NorvoFen.TaskBarBuddy.WebAccess
{

    internal sealed class WebServiceManager
    {

        public delegate void SimpleAction();
        public delegate void SimpleActionFailure(Exception x);
        public delegate void SimpleActionSuccess();

        private static readonly Lazy<WebServiceManager> CurrentInstance = new Lazy<WebServiceManager>(() => new WebServiceManager());

        public static WebServiceManager Current
        {
            get
            {
                return CurrentInstance.Value;
            }
        }


        private WebServiceManager()
        {
        }


        /// <summary>
        /// The returned proxy is the system proxy. Of the saved settings, only user name, password
        /// and domain are copied into a new NetworkCredential; without saved credentials, the
        /// system proxy's credentials are left untouched.
        /// </summary>
        public IWebProxy WebProxy
        {
            get
            {
                IWebProxy proxy = WebProxyHelper.SafeGetSystemWebProxy();

                WebProxySerializator serializator = TbbGlobalHelper.SerializedProxy.DeserializeFromString<WebProxySerializator>(true);
                NetworkCredential originalCredential = serializator?.WebProxy?.Credentials as NetworkCredential;
                if (originalCredential != null)
                {
                    NetworkCredential credential = new NetworkCredential(originalCredential.UserName, originalCredential.Password, originalCredential.Domain);
                    proxy.Credentials = credential;
                }

                return proxy;
            }

            private set
            {
                TbbGlobalHelper.SerializedProxy = new WebProxySerializator(value).SerializeToString();
            }
        }



        public void SetProxySettings(IWebProxy webProxy)
        {
            WebProxy = webProxy;
        }


        /// <summary>
        /// A null action calls neither callback. Only WebException is caught, logged and passed to
        /// onFailure; any other exception propagates, and onSuccess runs only when the action
        /// returns normally.
        /// </summary>
        public static void GuardWebServiceCall(SimpleAction action, SimpleActionFailure onFailure, SimpleActionSuccess onSuccess)
        {
            if (action != null)
            {
                try
                {
                    action.Invoke();
                }
                catch (WebException x)
                {
                    LogAndTraceHelper.LogError(x, "Silently caught WebException during guarded web service call. Possibly forwarding.");
                    onFailure?.Invoke(x);
                    return;
                }

                onSuccess?.Invoke();
            }
        }


        /// <summary>
        /// The caller owns the returned temporary file; if the download throws, the file is
        /// disposed before the exception is rethrown.
        /// </summary>
        public ZetaTemporaryFileCreator DownloadTemporaryFile(string url, Cancelable cancelable = null)
        {
            ZetaTemporaryFileCreator result;
            result = new ZetaTemporaryFileCreator();

            try
            {
                FromUrlDownloader.DownloadToFile(
                    url: url,
                    filePath: result.FilePath,
                    cancelable: cancelable,
                    proxy: this.WebProxy
                    );
            }
            catch (Exception)
            {
                result.Dispose();
                throw;
            }

            return result;
        }


        public WebClientEnhanced NewWebClient()
        {
            WebClientEnhanced result;
            result = new WebClientEnhanced();

            // A null proxy leaves the client's default proxy in place.
            var proxy = this.WebProxy;
            if (proxy != null)
            {
                result.Proxy = proxy;
            }

            return result;
        }

    }

}
