using NorvoFen.RuntimeBusinessLogic.Rendering.SingleArticle;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.SingleContainer;

/// <summary>Renders a container's active articles as the build puts them into the page (see <see cref="SingleArticleRenderController"/>).</summary>
public static class SingleContainerRenderController
{
    public static SingleArticleRenderResult RenderSingleContainer(WebContainer container)
    {
        ArgumentNullException.ThrowIfNull(container);
        return new SingleArticleRenderResult
        {
            Text = SingleArticleRenderController.Render(container.WebProject, container.GetArticles(ArticleActiveMode.BothOnlyActive), container.Page),
            HeadElements = string.Empty,
        };
    }
}
