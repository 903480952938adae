namespace SyvaZa.Runtime.Protocols.FtpProtocol
{
  /// <summary>
  /// TLS options for FTP transfers. Defaults use explicit security with any TLS version and all
  /// cipher suites; the deprecated protocol versions and ignoring certificate errors both stay off
  /// until set.
  /// </summary>
  public class FtpTlsSettings
  {
    /// <summary>
    /// Security type.
    /// </summary>
    public FtpSecurity SecurityType { get; set; } = FtpSecurity.Explicit;
    /// <summary>
    /// Allowed cipher suites. 
    /// </summary>
    public TlsCipherSuite AllowedCipherSuite { get; set; } = TlsCipherSuite.All;
    /// <summary>
    /// TLS version to use.
    /// </summary>
    public TlsVersion TlsVersion { get; set; } = TlsVersion.Any;
    /// <summary>
    /// Local file with a client certificate (PEM/DER).
    /// </summary>
    public string KeyFilePath { get; set; } = string.Empty;
    /// <summary>
    /// Private client key file passphrase.
    /// </summary>
    public virtual string KeyFilePassphrase { get; set; }
    /// <summary>
    /// If true, ignores remote TLS certificate errors.
    /// </summary>
    public bool IgnoreCertificateErrors { get; set; }
    /// <summary>
    /// If true, allows SSL 3.0 and TLS 1.0 and TLS 1.1.
    /// </summary>
    public bool AllowDeprecatedSslVersions { get; set; }
  }
}
