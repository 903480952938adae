namespace NorvoFen.Main.WebAccess;

/// <summary>
/// Why a connectivity check failed; <see cref="None"/> when it succeeded.
/// </summary>
public enum ConnectivityFailure
{
    None,
    NetworkUnavailable,
    ProxyAuthenticationRequired,
    Timeout,
    ServiceUnavailable
}
