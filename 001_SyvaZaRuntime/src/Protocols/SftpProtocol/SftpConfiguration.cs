/*
 * Describes an SFTP connection on top of the shared FTP settings: SSH settings and a private key,
 * plus overrides that report which operations this protocol supports and the identifier "S-FTP".
 */
using SyvaZa.Runtime.Configuration;
using SyvaZa.Runtime.Protocols.Base;

namespace SyvaZa.Runtime.Protocols.SftpProtocol;

public class SftpConfiguration : BaseFtpConfiguration
{
    public SftpSshSettings SftpSshSettings { get; set; }

    public ZetaSshPrivateKey SshPrivateKey { get; set; }


    public override bool SupportsCommandExecution => true;

    public override bool SupportsChmodExecution => true;

    /// <summary>
    /// Sending a whole folder is the one capability reported here as unsupported.
    /// </summary>
    public override bool SupportsSendFolderExecution => false;

    public override bool SupportsFileRemovalExecution => true;

    public override bool SupportsFolderRemovalExecution => true;

    public override bool SupportsDownloadingFromServer => true;

    public override bool SupportsFolderBrowsing => true;

    public override string Identifier => "S-FTP";


    public bool DisableSftp4 { get; set; }

    public bool EnableRedundantCreateTimeWorkaround { get; set; }

    /// <summary>
    /// Starts as true, while the other two switches start as false.
    /// </summary>
    public bool IgnoreCloseErrors { get; set; } = true;

}
