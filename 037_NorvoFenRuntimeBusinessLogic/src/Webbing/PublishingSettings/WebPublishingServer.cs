using SyvaZa.Runtime.Protocols.FtpProtocol;
using SyvaZa.Runtime.Protocols.SftpProtocol;
using SyvaZa.Runtime.Proxy;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

/// <summary>
/// Where and how a website is published: the protocol, the server and its login, the folder on
/// it, a proxy, and the settings of FTP over TLS and of SFTP. Kept in the project's publishing
/// settings (settings/publishing.xml).
/// </summary>
public sealed partial class WebPublishingServer
{
    public WebPublishingProtocolType WebPublishingProtocol { get; set; } = WebPublishingProtocolType.Ftp;

    public string? ServerName { get; set; }

    /// <summary>The port; 0 for the protocol's default one.</summary>
    public int Port { get; set; }

    public string? UserName { get; set; }

    public string? Password { get; set; }

    /// <summary>The folder on the server (or the target folder for FileCopy).</summary>
    public string? ServerFolder { get; set; }

    /// <summary>The address of the published website.</summary>
    public string? Domain { get; set; }

    public SyvaZa.Runtime.Protocols.Base.PassiveMode PassiveMode { get; set; } = SyvaZa.Runtime.Protocols.Base.PassiveMode.Passive;

    public bool UseCompression { get; set; }

    /// <summary>The highest transfer rate in bytes per second; 0 for no limit.</summary>
    public int MaxTransferRate { get; set; }

    public bool UseProxy { get; set; }

    public ProxyType ProxyType { get; set; } = ProxyType.None;

    public string? ProxyName { get; set; }

    public int ProxyPort { get; set; }

    public string? ProxyUserName { get; set; }

    public string? ProxyPassword { get; set; }

    public FtpTlsSettingsExt TlsSettings { get; set; } = new();

    public SftpSshSettingsExt SftpSshSettings { get; set; } = new();

    /// <summary>Every protocol but the folder copy and the maker's hosting names a server.</summary>
    public bool RequiresServerName =>
        WebPublishingProtocol is not (WebPublishingProtocolType.FileCopy or WebPublishingProtocolType.ProducerHosting);

    /// <summary>True while nothing that says where to publish is set.</summary>
    public bool IsEmpty => string.IsNullOrWhiteSpace(ServerName) && string.IsNullOrWhiteSpace(ServerFolder);

    public WebPublishingServer Clone() =>
        Newtonsoft.Json.JsonConvert.DeserializeObject<WebPublishingServer>(Newtonsoft.Json.JsonConvert.SerializeObject(this))!;

    public override string ToString() =>
        WebPublishingProtocol == WebPublishingProtocolType.FileCopy
            ? $"{WebPublishingProtocol}: {ServerFolder}"
            : $"{WebPublishingProtocol}: {UserName}@{ServerName}{(Port > 0 ? ":" + Port : string.Empty)}/{ServerFolder?.TrimStart('/')}";
}
