using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;

public sealed partial class WebDependencyManager
{
    /// <summary>Marks the page and all pages below it to be built again (in the flavour of <paramref name="storeInformation"/>).</summary>
    public void SetSubtreeDirty(WebPage page, StoreInformation storeInformation, string reason)
    {
        if (page == null) throw new ArgumentNullException(nameof(page));
        if (!IsActive) return;
        if (!page.IsProjectFolder) SetPageDirty(page, storeInformation, reason, MenuCacheRelevance.Page);
        foreach (var sub in WebProject.PageManager.GetAllPagesDeep(page, PageActiveMode.All, PageVisibleMode.All))
        {
            if (!sub.IsProjectFolder && sub.ID != page.ID) SetPageDirty(sub, storeInformation, reason, MenuCacheRelevance.Page);
        }
    }

    /// <summary>Takes every page as built in both flavours (the user says the output is up to date).</summary>
    public void SetAllPagesBuilt(string reason) =>
        SetPagesBuilt(WebProject.PageManager.GetAllPagesFlat().Where(p => !p.IsProjectFolder).Select(p => p.ID), StoreInformation.All, reason);

    /// <summary>Marks the page alone (its own content changed).</summary>
    public void SetPageDirty(WebPage page, StoreInformation storeInformation, string reason) =>
        SetPageDirty(page, storeInformation, reason, MenuCacheRelevance.Page);
}
