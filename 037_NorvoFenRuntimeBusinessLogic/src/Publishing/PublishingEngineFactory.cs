using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using SyvaZa.Runtime.Main;
using SyvaZa.Runtime.Protocols.Base;
using SyvaZa.Runtime.Protocols.FileProtocol;
using SyvaZa.Runtime.Protocols.FtpProtocol;
using SyvaZa.Runtime.Protocols.ProducerHostingProtocol;
using SyvaZa.Runtime.Protocols.SftpProtocol;
using SyvaZa.Runtime.Proxy;

namespace NorvoFen.RuntimeBusinessLogic.Publishing;

/// <summary>
/// The engine of 001 SyvaZa.Runtime for a publishing target, configured from its settings: file copy,
/// FTP, FTPS, SFTP, the maker's hosting (015's client; its address from the app settings "NorvoFen.HostingUpload.*").
/// </summary>
public static class PublishingEngineFactory
{
    public static BasePublishingEngine Create(WebPublishingServer server, IPublishingEventSink? eventSink)
    {
        if (server.RequiresServerName && string.IsNullOrWhiteSpace(server.ServerName))
        {
            throw new InvalidOperationException("Für das Veröffentlichen ist kein Server angegeben.");
        }

        BasePublishingEngine engine;
        switch (server.WebPublishingProtocol)
        {
            case WebPublishingProtocolType.FileCopy:
                if (string.IsNullOrWhiteSpace(server.ServerFolder)) throw new InvalidOperationException("Für das Veröffentlichen ist kein Zielordner angegeben.");
                Directory.CreateDirectory(server.ServerFolder!);
                engine = new FileEngine(eventSink!);
                engine.Configure(new FileConfiguration { ServerFolder = server.ServerFolder!, UserName = server.UserName!, Password = server.Password!, DomainName = server.Domain });
                break;
            case WebPublishingProtocolType.Ftp:
            case WebPublishingProtocolType.Ftps:
                engine = new FtpEngine(eventSink!);
                engine.Configure(new FtpConfiguration
                {
                    ServerName = server.ServerName!,
                    Port = server.Port > 0 ? server.Port : 21,
                    UserName = server.UserName!,
                    Password = server.Password!,
                    PassiveMode = server.PassiveMode,
                    UseCompression = server.UseCompression,
                    MaxUploadSpeed = server.MaxTransferRate,
                    Proxy = makeProxy(server),
                    TlsSettings = server.WebPublishingProtocol == WebPublishingProtocolType.Ftps ? server.TlsSettings ?? new FtpTlsSettings() : null,
                });
                break;
            case WebPublishingProtocolType.Sftp:
                // No host key algorithm chosen means the server's preferred one (the engine knows no null).
                var ssh = server.SftpSshSettings ?? new SftpSshSettings();
                ssh.DefaultHostKeyAlgorithm ??= DefaultHostKeyAlgorithm.Default;
                engine = new SftpEngine(eventSink!);
                engine.Configure(new SftpConfiguration
                {
                    ServerName = server.ServerName!,
                    Port = server.Port > 0 ? server.Port : 22,
                    UserName = server.UserName!,
                    Password = server.Password!,
                    UseCompression = server.UseCompression,
                    MaxUploadSpeed = server.MaxTransferRate,
                    Proxy = makeProxy(server),
                    SftpSshSettings = ssh,
                });
                break;
            case WebPublishingProtocolType.ProducerHosting:
                var hosting = server.ProducerHostingSettings ?? new ProducerHostingSettingsExt();
                engine = new ProducerHostingEngine(eventSink!);
                engine.Configure(new ProducerHostingConfiguration
                {
                    ProducerUserEMailAddress = hosting.UserName ?? string.Empty,
                    ProducerUserPassword = hosting.Password ?? string.Empty,
                    Expect100Continue = hosting.Expect100Continue,
                    Proxy = hosting.WebProxy,
                });
                break;
            default:
                throw new NotSupportedException($"Das Veröffentlichen über „{server.WebPublishingProtocol}“ wird hier nicht unterstützt.");
        }

        return engine;
    }

    private static PublishingProxy? makeProxy(WebPublishingServer server) =>
        !server.UseProxy || string.IsNullOrWhiteSpace(server.ProxyName)
            ? null
            : new PublishingProxy
            {
                Type = server.ProxyType,
                Host = server.ProxyName!,
                Port = server.ProxyPort,
                UserName = server.ProxyUserName!,
                Password = server.ProxyPassword!,
            };

}
