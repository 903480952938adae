using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;

/// <summary>Makes the next build of a project write every page of the flavour again (e.g. after the publishing target changed).</summary>
public static class RebuildHelper
{
    public static void SetWebProjectRebuildAll(WebProject project, StoreInformation storeInformation)
    {
        if (project == null) throw new ArgumentNullException(nameof(project));
        foreach (var page in project.PageManager.GetAllPagesFlat().Where(p => !p.IsProjectFolder).ToList())
        {
            project.DependencyManager.SetPageDirty(page, storeInformation, "Alle Seiten werden neu erzeugt.", WebDependencyManager.MenuCacheRelevance.Page);
        }
    }
}
