using NorvoFen.RuntimeBusinessLogic.Publishing;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Engine;

/// <summary>The publish jobs of the files a build wrote (<see cref="RenderEngine.PublishJobsAdded"/>).</summary>
public sealed class PublishJobsAddedEventArgs : EventArgs
{
    public PublishJobsAddedEventArgs(IReadOnlyList<PublishFileOperationJobInfo> infos)
    {
        Infos = infos ?? throw new ArgumentNullException(nameof(infos));
    }

    public IReadOnlyList<PublishFileOperationJobInfo> Infos { get; }
}
