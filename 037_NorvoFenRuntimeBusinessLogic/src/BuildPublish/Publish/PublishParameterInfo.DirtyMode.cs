namespace NorvoFen.RuntimeBusinessLogic.BuildPublish.Publish;

public sealed partial class PublishParameterInfo
{
    /// <summary>How the job lists were last filled (<see cref="AutoConfigureForPublish"/> or <see cref="AutoConfigureForRepublish"/>).</summary>
    public BuildPublishDirtyMode DirtyMode => IsRepublish ? BuildPublishDirtyMode.All : BuildPublishDirtyMode.Clean;
}
