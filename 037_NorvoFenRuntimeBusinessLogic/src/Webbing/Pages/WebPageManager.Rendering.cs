using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.InputOutputContexts;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

public partial class WebPageManager
{
    /// <summary>
    /// The file a build of <paramref name="storeInformation"/>'s flavour writes for <paramref name="page"/>
    /// (the output or preview folder and the page's path there, as <see cref="SiteOutputMap"/> gives it);
    /// null for a page that is not built (inactive, a project folder).
    /// </summary>
    public FileInfo? GetAbsolutePageOutputFilePath(WebPage page, Layout? layout, StoreInformation storeInformation)
    {
        if (page == null) throw new ArgumentNullException(nameof(page));
        var relative = new SiteOutputMap(WebProject).GetRelativeOutputFilePath(page);
        if (relative == null) return null;
        var folder = new NormalRenderingInputOutputContexts(WebProject).GetOutputBaseFolder(storeInformation ?? StoreInformation.All);
        return new FileInfo(Path.Combine(folder.FullName, relative.Replace('/', Path.DirectorySeparatorChar)));
    }
}
