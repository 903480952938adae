using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Screenshots;

public static partial class ProjectScreenshotter
{
    /// <summary>
    /// True when the loaded (writable) project should get a new picture: it has none yet, or its preview was built
    /// again after the picture was taken.
    /// </summary>
    public static bool WantScreenshot(WebProject? project)
    {
        if (project is not { IsLoaded: true } || project.ReadOnlyMode != ReadOnlyMode.Off) return false;
        var destination = GetScreenshotFilePath(project);
        if (!File.Exists(destination)) return true;
        var previewFolder = project.SettingsOutput.GetPreviewBaseFolder();
        return previewFolder.Exists &&
               File.GetLastWriteTimeUtc(destination) < previewFolder.EnumerateFiles("*", SearchOption.AllDirectories)
                   .Select(f => f.LastWriteTimeUtc).DefaultIfEmpty().Max();
    }
}
