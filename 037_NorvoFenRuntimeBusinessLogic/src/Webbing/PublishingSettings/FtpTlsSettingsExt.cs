using SyvaZa.Runtime.Protocols.FtpProtocol;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

/// <summary>
/// The FTP-over-TLS settings of a publishing server as the project keeps them: 001's settings,
/// handed to its FTP engine as they are.
/// </summary>
public class FtpTlsSettingsExt : FtpTlsSettings
{
}
