namespace NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

/// <summary>How a website is published; the callers name some protocols under several names.</summary>
public enum WebPublishingProtocolType
{
    /// <summary>Copied into a folder (local or UNC).</summary>
    FileCopy = 0,
    File = FileCopy,
    FileSystem = FileCopy,
    LocalFolder = FileCopy,
    Local = FileCopy,
    LocalFilesystem = FileCopy,
    SimpleLocalFileSystem = FileCopy,
    CopyFolderToUncPath = FileCopy,

    Ftp = 1,
    FTP = Ftp,
    FtpNormal = Ftp,
    FtpProtocol = Ftp,
    FtpUpload = Ftp,

    /// <summary>FTP with TLS (explicit or implicit, see the server's TlsSettings).</summary>
    Ftps = 2,
    FTPS = Ftps,
    FtpSSL = Ftps,
    FTPSSL = Ftps,
    FtpExplicitSsl = Ftps,

    Sftp = 3,
    SFTP = Sftp,
    SftpUpload = Sftp,

    /// <summary>The maker's hosting.</summary>
    ProducerHosting = 4,
    HostingProtocol = ProducerHosting,
    Producer = ProducerHosting,
    ProducerOnlineServiceModules = ProducerHosting,
    NorvoFenCom = ProducerHosting,
    ZpHosting = ProducerHosting,
    ZipHttp = ProducerHosting,
    RalletroCydVoyagerPublish = ProducerHosting,

    /// <summary>Protocols whose server can't keep backups (the backup settings hide "store on my web server" for them).</summary>
    DropUploadPhp = 5,
    ServerPluginInterface = 6,
    Ups = 7,
}
