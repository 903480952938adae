// Stand-in for the shared parts of Rebex.Net: TLS options, certificate checks, proxies and the
// connection state the FTP and SFTP clients report.
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Rebex.Net
{
    /// <summary>
    /// What the FTP and SFTP clients have in common for the engines: the text encoding of
    /// commands and file names.
    /// </summary>
    public interface IFtp
    {
        Encoding Encoding { get; set; }
    }

    public class ConnectionState
    {
        internal ConnectionState(bool connected)
        {
            Connected = connected;
        }

        /// <summary>True while the control connection is open.</summary>
        public bool Connected { get; }
    }

    public enum SslMode
    {
        None,
        Implicit,
        Explicit,
    }

    public enum TlsCipherSuite
    {
        /// <summary>Only the suites the platform deems secure.</summary>
        Secure,
        All,
    }

    [Flags]
    public enum TlsVersion
    {
        None = 0,
        SSL30 = 1,
        TLS10 = 2,
        TLS11 = 4,
        TLS12 = 8,
        TLS13 = 16,
    }

    /// <summary>
    /// Decides whether a server certificate is accepted: Default keeps the platform's chain check,
    /// AcceptAll accepts any certificate.
    /// </summary>
    public class CertificateVerifier
    {
        private CertificateVerifier(bool acceptAll)
        {
            AcceptsAll = acceptAll;
        }

        public static CertificateVerifier Default { get; } = new CertificateVerifier(false);

        public static CertificateVerifier AcceptAll { get; } = new CertificateVerifier(true);

        internal bool AcceptsAll { get; }
    }

    /// <summary>
    /// Supplies the client certificate when the server asks for one: either a given chain or
    /// whatever the platform's certificate store offers (StoreSearch, which adds nothing here).
    /// </summary>
    public class CertificateRequestHandler
    {
        private CertificateRequestHandler(Rebex.Security.Certificates.CertificateChain chain)
        {
            Chain = chain;
        }

        public static CertificateRequestHandler StoreSearch { get; } = new CertificateRequestHandler(null);

        public static CertificateRequestHandler CreateRequestHandler(Rebex.Security.Certificates.CertificateChain chain) =>
            new CertificateRequestHandler(chain ?? throw new ArgumentNullException(nameof(chain)));

        internal Rebex.Security.Certificates.CertificateChain Chain { get; }
    }

    /// <summary>
    /// Raised when the server certificate did not pass the platform's check; calling Accept lets
    /// the connection go on.
    /// </summary>
    public class SslCertificateValidationEventArgs : EventArgs
    {
        internal SslCertificateValidationEventArgs(X509Certificate certificate, string problem)
        {
            Certificate = certificate;
            Problem = problem;
        }

        public X509Certificate Certificate { get; }

        public string Problem { get; }

        internal bool Accepted { get; private set; }

        public void Accept() => Accepted = true;
    }

    public enum ProxyType
    {
        None,
        Socks4,
        Socks4a,
        Socks5,
        HttpConnect,
    }

    public enum ProxyAuthentication
    {
        None,
        Basic,
    }

    /// <summary>Proxy settings of the SFTP client.</summary>
    public class Proxy
    {
        public ProxyType ProxyType { get; set; }

        public string Host { get; set; }

        /// <summary>Zero means the usual port of the proxy type (1080 for SOCKS, 3128 for HTTP).</summary>
        public int Port { get; set; }

        public bool BypassProxyOnLocal { get; set; }

        public ProxyAuthentication AuthenticationMethod { get; set; }

        public NetworkCredential Credentials { get; set; }

        internal int EffectivePort => Port != 0 ? Port : ProxyType == ProxyType.HttpConnect ? 3128 : 1080;

        /// <summary>
        /// True when a proxy is set and not bypassed for the given server.
        /// </summary>
        internal bool AppliesTo(string serverName) =>
            ProxyType != ProxyType.None && !string.IsNullOrEmpty(Host) &&
            !(BypassProxyOnLocal && ProxyHelper.IsLocal(serverName));
    }

    public enum FtpProxyType
    {
        None,
        Socks4,
        Socks4a,
        Socks5,
        HttpConnect,
    }

    /// <summary>Proxy settings of the FTP client.</summary>
    public class FtpProxy
    {
        public FtpProxyType ProxyType { get; set; }

        public string Host { get; set; }

        /// <summary>Zero means the usual port of the proxy type (1080 for SOCKS, 3128 for HTTP).</summary>
        public int Port { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public bool BypassProxyOnLocal { get; set; }

        internal int EffectivePort => Port != 0 ? Port : ProxyType == FtpProxyType.HttpConnect ? 3128 : 1080;

        internal bool AppliesTo(string serverName) =>
            ProxyType != FtpProxyType.None && !string.IsNullOrEmpty(Host) &&
            !(BypassProxyOnLocal && ProxyHelper.IsLocal(serverName));
    }

    internal static class ProxyHelper
    {
        /// <summary>
        /// Local means a name without dots, "localhost" or a loopback address.
        /// </summary>
        public static bool IsLocal(string serverName)
        {
            if (string.IsNullOrEmpty(serverName)) return false;
            if (string.Equals(serverName, "localhost", StringComparison.OrdinalIgnoreCase)) return true;
            if (IPAddress.TryParse(serverName, out var address)) return IPAddress.IsLoopback(address);
            return serverName.IndexOf('.') < 0;
        }
    }
}
