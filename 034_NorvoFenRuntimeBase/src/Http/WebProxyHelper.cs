using System;
using System.Net;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.RuntimeBase.Http
{
    public static class WebProxyHelper
    {
        /// <summary>
        /// The proxy the system is configured with, using the logged-on user's credentials; the
        /// framework's default proxy when the system proxy can't be read.
        /// </summary>
        public static IWebProxy SafeGetSystemWebProxy()
        {
            try
            {
                var proxy = WebRequest.GetSystemWebProxy();
                proxy.Credentials = CredentialCache.DefaultCredentials;
                return proxy;
            }
            catch (Exception x)
            {
                LogCentral.SafeLogWarn(x, @"Could not read the system's web proxy.");
                return WebRequest.DefaultWebProxy;
            }
        }
    }
}
