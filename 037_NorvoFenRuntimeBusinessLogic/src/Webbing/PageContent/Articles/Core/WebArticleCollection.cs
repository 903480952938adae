namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

/// <summary>Articles as a query returns them, in their order.</summary>
public class WebArticleCollection : List<WebArticle>
{
    public WebArticleCollection()
    {
    }

    public WebArticleCollection(IEnumerable<WebArticle> items) : base(items)
    {
    }
}
