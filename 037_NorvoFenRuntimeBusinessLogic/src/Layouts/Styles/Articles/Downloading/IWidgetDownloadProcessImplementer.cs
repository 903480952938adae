using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;

/// <summary>The program's widget (article style) download: true when a widget was installed.</summary>
public interface IWidgetDownloadProcessImplementer
{
    bool CheckDownloadWidgets(WebProject webProject, Cancelable cancelable);
}
