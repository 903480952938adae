/*
 * Holds the mutable state of the publishing configuration dialog. This covers the baseline server
 * and protocol choice, the current and pre-test wizard pages, and the connection settings for FTP,
 * FTPS and SFTP. It also covers proxy and producer hosting account details, flags for manual user
 * changes, busy and test status text, and capability results. Every property is a plain get/set
 * with a default, and nothing here validates or links values, so keeping them consistent is up to
 * the code that fills them.
 */
using System;
using System.Collections.Generic;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using SyvaZa.Runtime.Protocols.Base;
using SyvaZa.Runtime.Protocols.FtpProtocol;
using SyvaZa.Runtime.Protocols.SftpProtocol;
using SyvaZa.Runtime.Proxy;

namespace NorvoFen.Main.Publishing.Configuration;

public sealed class ConfigurePublishingComponentModel
{
    /// <summary>
    /// Starts as null behind the null-forgiving operator, so it must be assigned before anything
    /// reads it.
    /// </summary>
    public WebPublishingServer BaselinePublishingServer { get; set; } = null!;
    public WebPublishingProtocolType InitialProtocol { get; set; }
    public WebPublishingProtocolType SelectedProtocol { get; set; }
    public ConfigurePublishingWizardPage CurrentPage { get; set; } = ConfigurePublishingWizardPage.BasicConfiguration;
    /// <summary>
    /// Kept apart from CurrentPage so the two can differ; both start at BasicConfiguration.
    /// </summary>
    public ConfigurePublishingWizardPage PageBeforeTest { get; set; } = ConfigurePublishingWizardPage.BasicConfiguration;
    public string WwwAddressInput { get; set; } = string.Empty;
    public string ServerName { get; set; } = string.Empty;
    /// <summary>
    /// Defaults to "/", the server root, rather than an empty path.
    /// </summary>
    public string ServerFolder { get; set; } = "/";
    public string UserName { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
    /// <summary>
    /// Defaults to 21, the standard FTP control port, whatever protocol is selected.
    /// </summary>
    public int Port { get; set; } = 21;
    public PassiveMode PassiveMode { get; set; }
    public int MaxTransferRate { get; set; }
    public bool UseCompression { get; set; }
    public bool AlternativeDirectoryDetection { get; set; }
    public bool EnableImproperDataCloseWorkaround { get; set; }
    public bool IgnorePassiveModeAddress { get; set; }
    public bool ExtendedPassiveMode { get; set; }
    public bool ConnectPassiveLater { get; set; }
    public bool ForceExtendedDataChannelCommand { get; set; }
    public bool PauseBeforeUploadClose { get; set; }
    /// <summary>
    /// One of the few flags that default to true, along with IgnoreSftpCloseErrors and
    /// Expect100Continue.
    /// </summary>
    public bool EnableBrokenShutdownWorkaround { get; set; } = true;
    public bool UseProxy { get; set; }
    public ProxyType ProxyType { get; set; }
    public string ProxyName { get; set; } = string.Empty;
    public int ProxyPort { get; set; }
    public string ProxyUserName { get; set; } = string.Empty;
    public string ProxyPassword { get; set; } = string.Empty;
    /// <summary>
    /// New settings start with explicit FTPS and allow all TLS versions.
    /// </summary>
    public FtpSecurity FtpSecurity { get; set; } = FtpSecurity.FtpES;
    public TlsVersion TlsVersion { get; set; } = TlsVersion.All;
    public TlsCipherSuite TlsCipherSuite { get; set; }
    public bool IgnoreCertificateErrors { get; set; }
    public bool AllowDeprecatedSslVersions { get; set; }
    public bool UseFtpsCertificate { get; set; }
    public string FtpsKeyFilePath { get; set; } = string.Empty;
    public string FtpsKeyFilePassphrase { get; set; } = string.Empty;
    public bool IgnoreSftpCloseErrors { get; set; } = true;
    public DefaultHostKeyAlgorithm DefaultHostKeyAlgorithm { get; set; }
    public bool DisableSftp4 { get; set; }
    public bool EnableRedundantCreateTimeWorkaround { get; set; }
    public bool UseSftpPrivateKey { get; set; }
    public string SftpKeyFilePath { get; set; } = string.Empty;
    public string SftpKeyFilePassphrase { get; set; } = string.Empty;
    public string SftpImportedKeyFileName { get; set; } = string.Empty;
    /// <summary>
    /// Starts as an empty array, so code can read its length without a null check.
    /// </summary>
    public byte[] SftpImportedKeyFileContent { get; set; } = Array.Empty<byte>();
    public bool UseSeparateLocalAccount { get; set; }
    public string ProducerHostingUserName { get; set; } = string.Empty;
    public string ProducerHostingPassword { get; set; } = string.Empty;
    public string DesiredSubdomain { get; set; } = string.Empty;
    public bool Expect100Continue { get; set; } = true;
    public bool ProducerHostingUseProxy { get; set; }
    public int ProducerHostingProxyPort { get; set; }
    public string ProducerHostingProxyName { get; set; } = string.Empty;
    public string ProducerHostingProxyUserName { get; set; } = string.Empty;
    public string ProducerHostingProxyPassword { get; set; } = string.Empty;
    /// <summary>
    /// These three flags start false and record only changes the user made by hand.
    /// </summary>
    public bool DidManuallyChooseProtocolBefore { get; set; }
    public bool DidManuallyChangeProtocol { get; set; }
    public bool DidManuallyChangeServerFolder { get; set; }
    public bool IsBusy { get; set; }
    public string BusyText { get; set; } = string.Empty;
    public string TestStatusText { get; set; } = string.Empty;
    public string ResultHeadline { get; set; } = string.Empty;
    public string ErrorMessage { get; set; } = string.Empty;
    public string ErrorDetails { get; set; } = string.Empty;
    public IReadOnlyList<ConfigurePublishingCapabilityItem> Capabilities { get; set; } = Array.Empty<ConfigurePublishingCapabilityItem>();
    /// <summary>
    /// Starts true while Capabilities is empty, so no result counts as success.
    /// </summary>
    public bool CapabilitiesSuccessful { get; set; } = true;
}
