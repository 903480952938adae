using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.RuntimeBusinessLogic.Publishing;

/// <summary>One file of the output to send: where it lies, where it goes (relative to the target folder) and its content's digest.</summary>
public sealed class PublishFileOperationJobInfo
{
    public string LocalFilePath { get; set; } = string.Empty;

    /// <summary>With "/" separators, e.g. "layout/css/site.css".</summary>
    public string RemoteRelativeFilePath { get; set; } = string.Empty;

    public FileOperationOriginalType OriginalType { get; set; }

    public long FileSize { get; set; }

    public string? Digest { get; set; }

    public bool IsPage => OriginalType == FileOperationOriginalType.Page;

    public override string ToString() => RemoteRelativeFilePath;
}
