namespace NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

/// <summary>How a website is published; the callers name some protocols under several names.</summary>
public enum WebPublishingProtocolType
{
    /// <summary>Copied into a folder (local or UNC).</summary>
    FileCopy = 0,
    File = FileCopy,
    FileSystem = FileCopy,
    LocalFolder = FileCopy,

    Ftp = 1,
    FTP = Ftp,

    /// <summary>FTP with TLS (explicit or implicit, see the server's TlsSettings).</summary>
    Ftps = 2,
    FTPS = Ftps,
    FtpSSL = Ftps,
    FTPSSL = Ftps,
    FtpExplicitSsl = Ftps,

    Sftp = 3,
    SFTP = Sftp,

    /// <summary>The maker's hosting.</summary>
    ProducerHosting = 4,
}
