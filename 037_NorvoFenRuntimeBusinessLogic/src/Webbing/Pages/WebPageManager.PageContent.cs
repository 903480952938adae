using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

// The articles of a page (Webbing.PageContent).
public partial class WebPageManager
{
    /// <summary>The articles of a page in their order on the page; with Active only those that show now.</summary>
    public WebArticleCollection GetArticles(WebPage page, PageActiveMode activeMode) =>
        WebProject.ArticleManager.GetArticles(page, activeMode == PageActiveMode.Active);
}
