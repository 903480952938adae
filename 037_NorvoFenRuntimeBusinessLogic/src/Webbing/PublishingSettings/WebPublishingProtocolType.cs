namespace NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

/// <summary>How a website is sent to its target (the engines of 001 SyvaZa.Runtime).</summary>
public enum WebPublishingProtocolType
{
    /// <summary>Copied into a folder (local or UNC path).</summary>
    FileCopy,
    Ftp,
    Ftps,
    Sftp,
    ProducerHosting,
}
