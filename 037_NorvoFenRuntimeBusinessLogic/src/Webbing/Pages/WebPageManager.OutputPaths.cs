using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

public partial class WebPageManager
{
    /// <summary>The IDs of all pages of all project folders, at any depth (see <see cref="GetAllProjectFolderPagesDeep"/>).</summary>
    public RuntimeBase.Collections.IntCollection GetAllPageIDsDeep(PageActiveMode activeMode, PageDirtyMode dirtyMode, StoreInformation storeInformation) =>
        new(GetAllProjectFolders(activeMode)
            .SelectMany(f => GetAllProjectFolderPagesDeep(f.ID, activeMode, dirtyMode, storeInformation))
            .Select(p => p.ID));

    /// <summary>
    /// The path of the page's HTML file as the build writes it (<see cref="SiteOutputMap"/>), relative to the
    /// output folder of the flavour (output and preview lay out their pages alike); null for a page that is not
    /// built (inactive, or no page of this project).
    /// </summary>
    public RelativeOutputFilePath? GetRelativePageOutputFilePath(WebPage? page, Layout? layout, StoreInformation storeInformation)
    {
        if (page == null) return null;
        var path = new SiteOutputMap(WebProject).GetRelativeOutputFilePath(page);
        return path == null ? null : new RelativeOutputFilePath(path);
    }
}
