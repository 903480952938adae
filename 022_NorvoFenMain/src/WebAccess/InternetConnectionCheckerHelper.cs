/*
 * Turns InternetConnectionChecker answers into a yes/no or an exception, using either the
 * adapter-level check or the backend check with proxy protection. When the target is unavailable
 * and throwing is requested, a warning is logged and MustHaveInternetConnectionException is
 * thrown; otherwise false is returned.
 */
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.WebAccess
{
    internal static class InternetConnectionCheckerHelper
    {
        public static bool CheckOrThrowIfNotConnected(string reason, bool throwIfNoInternetConnection = true, bool forceCheck = false)
        {
            if (InternetConnectionChecker.IsConnectedToInternet(forceCheck))
            {
                return true;
            }

            if (throwIfNoInternetConnection)
            {
                LogAndTraceHelper.LogWarn(reason);
                throw new MustHaveInternetConnectionException(reason);
            }

            return false;
        }

        public static bool CheckOrThrowZetaWebServerNotAvailable(string reason, bool throwIfNoInternetConnection = true, bool forceCheck = false)
        {
            // Proxy protection is always allowed here. The exception text comes from
            // ConnectivityMessageFactory, which combines the result with the caller's reason.
            ConnectivityResult result = InternetConnectionChecker.CheckBackendWithProxyProtect(forceCheck, true);
            if (result.IsAvailable)
            {
                return true;
            }

            if (throwIfNoInternetConnection)
            {
                string resultReason = ConnectivityMessageFactory.GetFailureMessage(result, reason);
                LogAndTraceHelper.LogWarn(resultReason);
                throw new MustHaveInternetConnectionException(resultReason);
            }

            return false;
        }
    }
}
