using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

public partial class WebProjectFolder
{
    /// <summary>The figures of the folder's pages (worked out on each access).</summary>
    public WebProjectFolderStatistics Statistics => new(this);
}
