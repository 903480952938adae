using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.SingleArticle;

/// <summary>
/// Renders one article as the build puts it into its page (<see cref="PageHtmlRenderer.RenderArticle"/>), with the
/// project's layout and variant and the addresses relative to the article's page, so the preview can replace it in place.
/// </summary>
public static class SingleArticleRenderController
{
    public static SingleArticleRenderResult RenderSingleArticle(WebArticle article)
    {
        ArgumentNullException.ThrowIfNull(article);
        return new SingleArticleRenderResult { Text = Render(article.WebProject, new[] { article }, article.Page), HeadElements = string.Empty };
    }

    /// <summary>The articles one after the other, as the page renders them.</summary>
    internal static string Render(WebProject project, IEnumerable<WebArticle> articles, Webbing.Pages.WebPage? page)
    {
        var map = new SiteOutputMap(project);
        var renderer = new PageHtmlRenderer(project, map, project.GetLayout(), project.GetVariant(), null);
        var pagePath = (page == null ? null : map.GetRelativeOutputFilePath(page)) ?? string.Empty;
        return string.Concat(articles.Select(a => renderer.RenderArticle(a, pagePath) + "\n"));
    }
}
