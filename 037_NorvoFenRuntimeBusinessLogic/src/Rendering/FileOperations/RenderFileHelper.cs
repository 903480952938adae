using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;

/// <summary>
/// Empties the folders a build writes into (the output folder, the preview folder) and forgets what
/// the last build into them left (its <see cref="RenderState"/>), so the next build makes everything
/// anew, e.g. after the layout was changed. The folders themselves stay.
/// </summary>
public static class RenderFileHelper
{
    public static void CleanOutputFolder(WebProject webProject)
    {
        if (webProject == null) throw new ArgumentNullException(nameof(webProject));
        clean(webProject, webProject.SettingsOutput.GetOutputBaseFolder(), false);
    }

    public static void CleanPreviewFolder(WebProject webProject)
    {
        if (webProject == null) throw new ArgumentNullException(nameof(webProject));
        clean(webProject, webProject.SettingsOutput.GetPreviewBaseFolder(), true);
    }

    private static void clean(WebProject webProject, DirectoryInfo folder, bool preview)
    {
        RenderState.GetFilePath(webProject, preview).SafeDelete();
        folder.SafeDeleteContents();
    }
}
