namespace NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;

public abstract partial class BuildParameterInfo : IBuildPublishParameterInfo
{
}
