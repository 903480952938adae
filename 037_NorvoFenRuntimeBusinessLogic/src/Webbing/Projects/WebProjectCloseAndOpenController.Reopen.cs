using NorvoFen.RuntimeBase.ThreadPooling;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

public static partial class WebProjectCloseAndOpenController
{
    /// <summary>
    /// Closes the project without asking and loads the folder (or project file) into it again, in the project's
    /// opening mode (e.g. after the folder was changed outside the project).
    /// </summary>
    public static void ReopenWebProject(WebProject project, string fileOrFolderPath)
    {
        if (project == null) throw new ArgumentNullException(nameof(project));
        if (string.IsNullOrWhiteSpace(fileOrFolderPath)) throw new ArgumentNullException(nameof(fileOrFolderPath));
        if (project.IsLoaded) project.Close(WaitFinishedInfo.None, true);
        project.Load(new ZspFileOrDirectoryInfo(fileOrFolderPath));
    }
}
