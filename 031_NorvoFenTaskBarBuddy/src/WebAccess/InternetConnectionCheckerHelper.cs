/*
 * Turns the connection checks into guard calls: they return true when the check passes, and
 * otherwise either return false or throw MustHaveInternetConnectionException carrying the caller's
 * reason.
 */
namespace NorvoFen.TaskBarBuddy.WebAccess
{
    static class InternetConnectionCheckerHelper
    {
        public static bool CheckOrThrowIfNotConnected(string reason, bool throwIfNoInternetConnection = true, bool forceCheck = false)
        {
            if (InternetConnectionChecker.IsConnectedToInternet(forceCheck))
            {
                return true;
            }

            if (!throwIfNoInternetConnection)
            {
                return false;
            }

            throw new MustHaveInternetConnectionException(reason);
        }

        public static bool CheckOrThrowZetaWebServerNotAvailable(string reason, bool throwIfNoInternetConnection = true, bool forceCheck = false)
        {
            // Always allows proxy prompting, so this guard may show the proxy dialog to the user.
            if (InternetConnectionChecker.IsZetaWebServerAvailable(forceCheck, allowProxyProtect: true))
            {
                return true;
            }

            if (!throwIfNoInternetConnection)
            {
                return false;
            }

            throw new MustHaveInternetConnectionException(reason);
        }
    }
}
