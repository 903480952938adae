using SyvaZa.Runtime.Protocols.SftpProtocol;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

/// <summary>
/// The SFTP settings of a publishing server as the project keeps them (key file or imported key):
/// 001's settings, handed to its SFTP engine as they are.
/// </summary>
public class SftpSshSettingsExt : SftpSshSettings
{
}
