using System;

namespace SyvaZa.Runtime.Protocols.FtpProtocol
{
    /// <summary>
    /// How the FTP connection is secured.
    /// </summary>
    public enum FtpSecurity
    {
        Unsecure,
        Implicit,
        Explicit,

        // FTPES: FTP over explicit TLS, the name the main program's publishing settings use.
        FtpES = Explicit
    }

    public enum TlsCipherSuite
    {
        Secure,
        All,

        // No choice made: the secure suites.
        None = Secure
    }

    /// <summary>
    /// Allowed protocol versions; Any allows every TLS version but not SSL 3.0.
    /// </summary>
    [Flags]
    public enum TlsVersion
    {
        SSL30 = 1,
        TLS10 = 2,
        TLS11 = 4,
        TLS12 = 8,
        TLS13 = 16,
        Any = TLS10 | TLS11 | TLS12 | TLS13,

        // No TLS version chosen; the names the main program uses for every TLS version (not SSL 3.0).
        None = 0,
        Default = Any,
        DEFAULT = Any,
        All = Any,

        // The names the publishing settings page uses: SSL3 for SSL 3.0, NoTLS and Unknown for "none chosen".
        SSL3 = SSL30,
        NoTLS = None,
        Unknown = None
    }
}
