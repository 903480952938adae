using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;

public sealed class WebProjectCreateResult
{
    public WebProjectCreateResult(ZspFileOrDirectoryInfo projectFileOrFolderPath)
    {
        ProjectFileOrFolderPath = projectFileOrFolderPath;
    }

    /// <summary>The folder of the new project, to be loaded with WebProject.Load or QuickLoad.</summary>
    public ZspFileOrDirectoryInfo ProjectFileOrFolderPath { get; }
}
