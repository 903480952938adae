using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Screenshots;

public static partial class ProjectScreenshotter
{
    /// <summary>True when a picture of the loaded project is wished (content/want-screenshot.json).</summary>
    public static bool WantScreenshot(WebProject? project) => project is { IsLoaded: true } && project.GetWantScreenshot() != null;
}
