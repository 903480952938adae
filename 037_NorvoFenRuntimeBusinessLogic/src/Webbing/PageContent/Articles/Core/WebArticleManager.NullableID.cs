namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

public partial class WebArticleManager
{
    /// <summary>The article of an ID the forms may not have (none chosen: null); null without one.</summary>
    public WebArticle? GetArticleByID(int? articleID) => articleID is > 0 ? GetArticleByID(articleID.Value) : null;
}
