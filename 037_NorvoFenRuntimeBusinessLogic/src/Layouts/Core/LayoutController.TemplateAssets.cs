using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Core;

public static partial class LayoutController
{
    /// <summary>
    /// Makes the next build copy all of the layout's files (the template assets) again, e.g. after the
    /// logo changed: <paramref name="byClean"/> removes the copies (<c>layout/</c>) from the output and the
    /// preview, <paramref name="allAssetsToo"/> also the images (<c>media/images/</c>); without
    /// <paramref name="byClean"/> the next build is a rebuild (<see cref="RebuildCompanion"/>).
    /// </summary>
    public static void HighLevelForceAllTemplateAssetsCopied(WebProject project, bool byClean, bool allAssetsToo = false, string? message = null)
    {
        if (project == null) throw new ArgumentNullException(nameof(project));
        project.CheckThrowCanStoreSettings();

        if (byClean)
        {
            foreach (var folder in new[] { project.SettingsOutput.GetOutputBaseFolder(), project.SettingsOutput.GetPreviewBaseFolder() })
            {
                deleteFolder(Path.Combine(folder.FullName, PageHtmlRenderer.LayoutOutputFolderName));
                if (allAssetsToo) deleteFolder(Path.Combine(folder.FullName, @"media", @"images"));
            }
        }
        else
        {
            new RebuildCompanion(project).SetNextBuildHasRebuildAllFlag();
        }

        LogAndTraceHelper.LogInfo($"Alle Layoutdateien werden beim nächsten Erzeugen neu kopiert{(string.IsNullOrWhiteSpace(message) ? "" : ": " + message)}.");
    }

    private static void deleteFolder(string path)
    {
        if (Directory.Exists(path)) Directory.Delete(path, true);
    }
}
