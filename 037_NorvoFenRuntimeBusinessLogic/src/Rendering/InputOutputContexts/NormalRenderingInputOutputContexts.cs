using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.InputOutputContexts;

/// <summary>
/// The project's own folders: the preview flavours into <c>preview/</c>, all others into the output
/// folder of the project's output settings (<c>output/</c> unless another folder is set).
/// </summary>
public sealed class NormalRenderingInputOutputContexts : IRenderingInputOutputContexts
{
    private readonly WebProject _webProject;

    public NormalRenderingInputOutputContexts(WebProject webProject)
    {
        _webProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public DirectoryInfo GetOutputBaseFolder(StoreInformation storeInformation) =>
        storeInformation.OutputFlavor.IsPreview()
            ? _webProject.SettingsOutput.GetPreviewBaseFolder()
            : _webProject.SettingsOutput.GetOutputBaseFolder();
}
