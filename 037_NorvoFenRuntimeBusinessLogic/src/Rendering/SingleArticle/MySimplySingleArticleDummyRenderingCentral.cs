using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.InputOutputContexts;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.SingleArticle;

/// <summary>
/// What a check or a single piece of output needs to know of a build without running one: the project,
/// the flavour it is for, and where that flavour's output lies.
/// </summary>
public sealed class MySimplySingleArticleDummyRenderingCentral
{
    public MySimplySingleArticleDummyRenderingCentral(WebProject webProject, OutputFlavor outputFlavor)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
        StoreInformation = new StoreInformation(outputFlavor);
        InputOutputContexts = new NormalRenderingInputOutputContexts(webProject);
    }

    public WebProject WebProject { get; }

    public StoreInformation StoreInformation { get; }

    public IRenderingInputOutputContexts InputOutputContexts { get; }

    public DirectoryInfo GetOutputBaseFolder() => InputOutputContexts.GetOutputBaseFolder(StoreInformation);
}
