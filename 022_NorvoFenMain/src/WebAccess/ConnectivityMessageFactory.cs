/*
 * Turns a ConnectivityResult into German text for the user. It falls back to the caller's
 * offlineReason for an adapter-phase network loss and for any failure without its own text, None
 * included.
 */
namespace NorvoFen.Main.WebAccess;

internal static class ConnectivityMessageFactory
{
    public static string GetFailureMessage(
        ConnectivityResult result,
        string offlineReason)
    {
        return result.Failure switch
        {
            ConnectivityFailure.NetworkUnavailable when result.Phase == "Adapter"
                => offlineReason,

            ConnectivityFailure.NetworkUnavailable =>
                "Die Netzwerkverbindung zum NorvoFen-Server konnte nicht " +
                "hergestellt werden. Bitte prüfen Sie Ihre Netzwerk- und Proxy-Einstellungen.",

            ConnectivityFailure.ProxyAuthenticationRequired =>
                "Für die Verbindung zum NorvoFen-Server ist eine Anmeldung am " +
                "Proxy-Server erforderlich. Bitte prüfen Sie die Proxy-Einstellungen " +
                "und das Kennwort.",

            ConnectivityFailure.Timeout =>
                "Der NorvoFen-Server antwortet nicht innerhalb der vorgesehenen " +
                "Zeit. Bitte versuchen Sie es erneut.",

            ConnectivityFailure.ServiceUnavailable =>
                "Der NorvoFen-Server ist zurzeit nicht verfügbar. Bitte versuchen " +
                "Sie es später erneut.",

            _ => offlineReason
        };
    }
}
