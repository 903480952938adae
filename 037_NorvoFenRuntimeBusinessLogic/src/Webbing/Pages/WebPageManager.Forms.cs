using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

public partial class WebPageManager
{
    /// <summary>A new, unstored page of this project that is not placed yet (its parent is set when it is copied or stored).</summary>
    public WebPage FactorNewPage() => new(WebProject);

    /// <summary>The page (or project folder) with this ID followed by its tree, depth first; all pages for 0.</summary>
    public WebPageCollection GetAllPagesFlat(int rootPageID)
    {
        if (rootPageID <= 0) return GetAllPagesFlat();
        var result = new WebPageCollection();
        var root = GetPageByID(rootPageID);
        if (root == null) return result;
        result.Add(root);
        result.AddRange(GetAllPagesDeep(root, PageActiveMode.All, PageVisibleMode.All));
        return result;
    }

    /// <summary>All pages of all project folders, at any depth.</summary>
    public WebPageCollection GetAllPagesDeep() => GetAllPagesDeep(PageActiveMode.All, PageDirtyMode.All, StoreInformation.All);
}
