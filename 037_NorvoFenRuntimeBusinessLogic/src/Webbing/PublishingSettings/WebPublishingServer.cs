using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using SyvaZa.Runtime.Protocols.Base;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

/// <summary>
/// The target a website project is published to: protocol, server, folder on the server and login
/// (kept in the project's publishing settings, <see cref="Projects.Settings.WebProjectSettingsPublishing"/>).
/// </summary>
public sealed class WebPublishingServer
{
    public WebPublishingServer(WebProject webProject)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public WebProject WebProject { get; private set; }

    public int ID { get; set; }

    public WebPublishingProtocolType WebPublishingProtocol { get; set; } = WebPublishingProtocolType.Ftp;

    public string? ServerName { get; set; }

    /// <summary>The folder on the server (FTP/SFTP) or the target folder (file copy).</summary>
    public string? ServerFolder { get; set; }

    public string? UserName { get; set; }

    public string? Password { get; set; }

    public string? Domain { get; set; }

    /// <summary>0 for the protocol's own port.</summary>
    public int Port { get; set; }

    public PassiveMode PassiveMode { get; set; } = PassiveMode.Passive;

    public bool UseCompression { get; set; }

    /// <summary>Bytes per second; 0 for no limit.</summary>
    public int MaxTransferRate { get; set; }

    public bool RequiresServerName => WebPublishingProtocol is WebPublishingProtocolType.Ftp or WebPublishingProtocolType.Ftps or WebPublishingProtocolType.Sftp;

    /// <summary>Identifies the target: a publish to another one sends every file again.</summary>
    public string TargetKey => $"{WebPublishingProtocol}|{ServerName}|{Port}|{UserName}|{ServerFolder}";

    public WebPublishingServer Clone(WebProject webProject)
    {
        var clone = (WebPublishingServer)MemberwiseClone();
        clone.WebProject = webProject ?? WebProject;
        return clone;
    }

    public override string ToString() =>
        WebPublishingProtocol == WebPublishingProtocolType.FileCopy
            ? $"{WebPublishingProtocol}: {ServerFolder}"
            : $"{WebPublishingProtocol}: {UserName}@{ServerName}{(Port > 0 ? ":" + Port : string.Empty)}{ServerFolder}";
}
