using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.InputOutputContexts;

/// <summary>Where a build writes its output for a flavour.</summary>
public interface IRenderingInputOutputContexts
{
    DirectoryInfo GetOutputBaseFolder(StoreInformation storeInformation);
}
