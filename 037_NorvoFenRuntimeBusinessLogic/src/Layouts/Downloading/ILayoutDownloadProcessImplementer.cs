using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;

/// <summary>
/// The program's layout download (it talks to the backend and unpacks into the global layouts
/// folder): true when a layout was installed.
/// </summary>
public interface ILayoutDownloadProcessImplementer
{
    bool CheckDownloadLayout(WebProject webProject, Layout layout, Cancelable cancelable);

    /// <summary>The same for the "_shared" folder of the global layouts folder (parts for all layouts).</summary>
    bool CheckDownloadSharedLayout(WebProject webProject, Cancelable cancelable);
}
