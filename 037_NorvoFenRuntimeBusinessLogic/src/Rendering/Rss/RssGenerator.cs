using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Rss;

/// <summary>What the RSS feed (<see cref="WebRssManager"/>) takes an article from.</summary>
public static class RssGenerator
{
    /// <summary>
    /// The area of the page template that holds the article (its <see cref="PageTemplateAreaInfo.AllowRssFeedFromArticles"/>
    /// decides whether the feed takes articles from it); null when the layout or the area is not found.
    /// </summary>
    public static PageTemplateAreaInfo? GetAreaInfo(WebArticle? article) =>
        PageTemplateFileManager.GetPageTemplateInfo(article?.Page)?.AreaInfos
            .FirstOrDefault(a => string.Equals(a.Name, article!.AreaName, StringComparison.OrdinalIgnoreCase));
}
