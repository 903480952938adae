using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

public partial class WebPageManager
{
    /// <summary>
    /// All pages of the project folder <paramref name="projectFolderId"/> at any depth; with
    /// <see cref="PageDirtyMode.OnlyDirty"/> / <see cref="PageDirtyMode.OnlyClean"/> only those whose
    /// output of the flavour (build state, or preview build state) is dirty / built.
    /// </summary>
    public WebPageCollection GetAllProjectFolderPagesDeep(int projectFolderId, PageActiveMode activeMode, PageDirtyMode dirtyMode, StoreInformation storeInformation)
    {
        var result = new WebPageCollection();
        var folder = GetProjectFolderByID(projectFolderId);
        if (folder == null) return result;
        foreach (var page in GetAllPagesDeep(folder, activeMode, PageVisibleMode.All))
        {
            var dirty = (storeInformation.OutputFlavor.IsPreview() ? page.PreviewBuildState : page.OutputBuildState) != PageBuildState.Built;
            if (dirtyMode == PageDirtyMode.OnlyDirty && !dirty || dirtyMode == PageDirtyMode.OnlyClean && dirty) continue;
            result.Add(page);
        }

        return result;
    }
}
