using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;

/// <summary>
/// The program's download of one widget (article style) that is not complete on disk, by its folder
/// or by the style read from it; <paramref name="force"/> asks the backend also for a complete one.
/// </summary>
public interface ISingleWidgetDownloadProcessImplementer
{
    void CheckDownloadWidget(WebProject webProject, DirectoryInfo articleStyleFolderPath, Cancelable cancelable);

    void CheckDownloadWidget(WebProject webProject, WebArticleStyle articleStyle, Cancelable cancelable = null, Action progressAction = null, bool force = false);
}
