using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

/// <summary>Whether an article of a style may be inserted.</summary>
public static class ArticleStyleInsertHelper
{
    /// <summary>
    /// One more article of the style fits the page: the style's most articles per project folder
    /// (<see cref="WebArticleStyle.MaxInstanceCountPerProjectFolder"/>, 0 for no bound) are not reached yet in the page's
    /// project folder. The bound counts the whole project folder, whatever the area inserted into.
    /// </summary>
    public static bool IsStyleQuantityAllowedForArea(WebArticleStyle? style, string? areaName, WebPage? page)
    {
        if (style == null || page == null || style.MaxInstanceCountPerProjectFolder <= 0) return true;
        var count = page.WebProject.ArticleManager.GetArticlesByArticleStyleName(style.Name ?? string.Empty)
            .Count(a => a.Page?.ProjectFolderID == page.ProjectFolderID);
        return count < style.MaxInstanceCountPerProjectFolder;
    }
}
