using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;

/// <summary>
/// The program's download of one widget (article style): an incomplete one (or, forced, any) is
/// fetched again from the online widget library.
/// </summary>
public interface ISingleWidgetDownloadProcessImplementer
{
    void CheckDownloadWidget(WebProject webProject, DirectoryInfo articleStyleFolderPath, Cancelable cancelable);

    void CheckDownloadWidget(WebProject webProject, WebArticleStyle articleStyle, Cancelable? cancelable = null, Action? progressAction = null, bool force = false);
}
