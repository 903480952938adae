using System.Net;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;

namespace NorvoFen.Main.Publishing.Configuration;

/// <summary>
/// Supplies the connection test with NorvoFen's service proxy and runs proxy-protected calls directly.
/// </summary>
internal sealed class HybridPublishingWebRequestAbstractor : IWebRequestAbstractor
{
    /// <summary>
    /// Connection tests use the proxy of the app's web service manager, not one of their own.
    /// </summary>
    public IWebProxy WebProxy => WebServiceManager.Current.WebProxy;

    /// <summary>
    /// The delegate runs at once on the calling thread, with no extra wrapping.
    /// </summary>
    public void DoProxyProtect(ProxyProtecteeDelegate protectee)
    {
        protectee();
    }
}
