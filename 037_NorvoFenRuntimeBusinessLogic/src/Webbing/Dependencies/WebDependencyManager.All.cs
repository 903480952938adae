using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;

/// <summary>
/// Marking all pages at once, marking pages as built, and switching the marking off while a large
/// change (an import) runs; the change marks all pages at its end.
/// </summary>
public sealed partial class WebDependencyManager
{
    /// <summary>Pages are marked dirty; switched off during an import.</summary>
    public bool Enabled { get; set; } = true;

    /// <summary>Switches off every marking, also <see cref="SetAllPagesDirty"/>.</summary>
    public bool EverythingReallyDisabled { get; set; }

    private bool IsActive => Enabled && !EverythingReallyDisabled;

    /// <summary>Marks every page (of every project folder) to be built again by the next build of either flavour.</summary>
    public void SetAllPagesDirty(string reason, PageSetDirtyMode mode)
    {
        if (EverythingReallyDisabled) return;
        if (!Enabled && !mode.HasFlag(PageSetDirtyMode.SetDirtyInvokeImmediately)) return;
        LogAndTraceHelper.LogInfo($"Alle Seiten werden neu erzeugt: {reason}");

        foreach (var page in WebProject.PageManager.GetAllPagesFlat().Where(p => !p.IsProjectFolder).ToList())
        {
            _dirtyPageIDs.Add(page.ID);
            if (page.OutputBuildState == PageBuildState.Dirty && page.PreviewBuildState == PageBuildState.Dirty) continue;
            page.OutputBuildState = PageBuildState.Dirty;
            page.PreviewBuildState = PageBuildState.Dirty;
            page.Store(StoreInformation.All);
        }
    }

    /// <summary>Takes the pages as built in the flavour of <paramref name="storeInformation"/> (both for <see cref="OutputFlavor.All"/>).</summary>
    public void SetPagesBuilt(IEnumerable<int> pageIDs, StoreInformation storeInformation, string reason)
    {
        if (pageIDs == null) throw new ArgumentNullException(nameof(pageIDs));
        LogAndTraceHelper.LogInfo($"Seiten werden als erzeugt markiert: {reason}");

        var preview = storeInformation.OutputFlavor.IsPreview();
        foreach (var id in pageIDs.Distinct().ToList())
        {
            var page = WebProject.PageManager.GetPageByID(id);
            if (page == null || page.IsProjectFolder) continue;
            _dirtyPageIDs.Remove(id);
            if (storeInformation.OutputFlavor == OutputFlavor.All || preview) page.PreviewBuildState = PageBuildState.Built;
            if (!preview) page.OutputBuildState = PageBuildState.Built;
            page.Store(storeInformation);
        }
    }
}
