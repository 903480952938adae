namespace NorvoFen.RuntimeBusinessLogic.BuildPublish.Publish;

/// <summary>Which files a publish sends: those changed since they were last sent (<see cref="Clean"/>, the
/// target is then up to date again) or all of them (<see cref="All"/>, a republish).</summary>
public enum BuildPublishDirtyMode
{
    Clean,
    All,
}
