namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>Where pages lie to each other in the page tree.</summary>
public static class WebPageHierarchyHelper
{
    /// <summary>
    /// True when <paramref name="page"/> lies below <paramref name="otherPage"/> at any depth (or is
    /// it): moving <paramref name="otherPage"/> below it would make a cycle.
    /// </summary>
    public static bool IsPageIndirectChildOfOtherPage(WebPage? page, WebPage? otherPage)
    {
        if (page == null || otherPage == null) return false;
        for (var current = page; current != null; current = current.ParentPage)
        {
            if (current.ID == otherPage.ID) return true;
            if (current.IsProjectFolder) break;
        }

        return false;
    }
}
