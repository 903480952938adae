namespace NorvoFen.RuntimeBusinessLogic.BuildPublish.Publish;

public sealed partial class PublishParameterInfo : IBuildPublishParameterInfo
{
}
