using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.BuildPublish;

/// <summary>What the parameters of a build and of a publish have in common: the project and the output they work on.</summary>
public interface IBuildPublishParameterInfo
{
    WebProject WebProject { get; }

    StoreInformation StoreInformation { get; }
}
