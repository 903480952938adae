using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;

/// <summary>Fills a found broken link with what the project says of its page and article now.</summary>
public static class ProgressInfoHelper
{
    public static ProgressInfoCalculated FillValues(ProgressInfo item, WebProject project)
    {
        if (item == null) throw new ArgumentNullException(nameof(item));

        var page = item.PageID > 0 ? project?.PageManager.GetPageByID(item.PageID) : null;
        var article = item.ArticleID > 0 ? project?.ArticleManager.GetArticleByID(item.ArticleID) : null;

        var name = page == null
            ? $@"Seite #{item.PageID}"
            : article == null ? page.Name : $@"{page.Name} / {article.NameIntelligent}";

        var full = $@"Seite ""{name}"": Link ""{item.Url}"" — {item.Description}";

        var invisible = false;
        if (page != null && article != null && !string.IsNullOrEmpty(article.AreaName))
        {
            var info = PageTemplateFileManager.GetPageTemplateInfo(page);
            invisible = info != null && info.AreaInfos.Length > 0 &&
                        !info.AreaInfos.Any(a => string.Equals(a.Name, article.AreaName, StringComparison.OrdinalIgnoreCase));
        }

        return new ProgressInfoCalculated
        {
            PageID = item.PageID,
            ArticleID = item.ArticleID,
            Name = name,
            Description = item.Description,
            FullDescription = full,
            FullDescriptionIntelligent = page == null ? item.Description : full,
            ExternalUrl = item.IsExternal ? item.Url : null,
            Url = item.Url,
            IsActive = page is { IsActive: true } && (article == null || article.IsActiveNow),
            IsInvisibleArea = invisible,
            LastScanDate = item.LastScanDate,
            Source = item,
        };
    }
}
