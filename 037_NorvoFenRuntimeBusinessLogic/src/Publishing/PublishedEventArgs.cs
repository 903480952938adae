using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.RuntimeBusinessLogic.Publishing;

/// <summary>A publish ended: how many files went, and the error when it failed.</summary>
public sealed class PublishedEventArgs : EventArgs
{
    public PublishedEventArgs(WebPublishingServer server, int uploadedFileCount, Exception? error)
    {
        Server = server;
        UploadedFileCount = uploadedFileCount;
        Error = error;
    }

    public WebPublishingServer Server { get; }

    public int UploadedFileCount { get; }

    public Exception? Error { get; }

    public bool Success => Error == null;
}
