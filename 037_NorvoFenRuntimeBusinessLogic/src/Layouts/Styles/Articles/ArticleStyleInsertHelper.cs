using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

/// <summary>Whether one more article of a style may be put on a page.</summary>
public static class ArticleStyleInsertHelper
{
    /// <summary>
    /// False when the style limits its articles per project folder (<see cref="WebArticleStyle.MaxInstanceCountPerProjectFolder"/>,
    /// 0: no limit) and the page's project folder already has that many active ones (counted as the shop's
    /// validation counts them); true without a style or a page.
    /// </summary>
    public static bool IsStyleQuantityAllowedForArea(WebArticleStyle? style, string? areaName, WebPage? page)
    {
        if (style == null || page == null || style.MaxInstanceCountPerProjectFolder <= 0) return true;

        var count = page.WebProject.ArticleManager.GetArticlesByArticleStyleName(style.Name)
            .Count(a => a.IsActive && a.Page?.ProjectFolderID == page.ProjectFolderID);
        return count < style.MaxInstanceCountPerProjectFolder;
    }
}
