using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

public partial class WebPageManager
{
    /// <summary>Stores the page's build state of the flavour (both for <see cref="OutputFlavor.All"/>); nothing for a project folder.</summary>
    public void StorePageBuildState(WebPage page, PageBuildState state, StoreInformation storeInformation)
    {
        if (page == null) throw new ArgumentNullException(nameof(page));
        if (page.IsProjectFolder) return;
        var preview = storeInformation.OutputFlavor.IsPreview();
        if (storeInformation.OutputFlavor == OutputFlavor.All || preview) page.PreviewBuildState = state;
        if (!preview) page.OutputBuildState = state;
        page.Store(storeInformation);
    }
}
