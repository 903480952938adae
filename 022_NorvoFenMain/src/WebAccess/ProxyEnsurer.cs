namespace NorvoFen.Main.WebAccess
{
    /// <summary>
    /// Makes sure, before a download from the backend, that the computer is online and the backend
    /// answers (through the proxy, asking for its settings on HTTP 407). Only a success is
    /// remembered for the rest of the process; failures are checked again on the next call.
    /// </summary>
    public static class ProxyEnsurer
    {
        private static bool _ensured;

        public static void EnsureProxyConnected(string reason, bool throwIfNoInternetConnection = true)
        {
            if (_ensured)
            {
                return;
            }

            if (!InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected(reason, throwIfNoInternetConnection, forceCheck: false))
            {
                return;
            }

            if (!InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable(reason, throwIfNoInternetConnection, forceCheck: false))
            {
                return;
            }

            _ensured = true;
        }
    }
}
