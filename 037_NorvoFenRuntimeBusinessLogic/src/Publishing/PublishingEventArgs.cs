using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.RuntimeBusinessLogic.Publishing;

/// <summary>A publish starts: to which target, how many files.</summary>
public sealed class PublishingEventArgs : EventArgs
{
    public PublishingEventArgs(WebPublishingServer server, int fileCount)
    {
        Server = server;
        FileCount = fileCount;
    }

    public WebPublishingServer Server { get; }

    public int FileCount { get; }
}
