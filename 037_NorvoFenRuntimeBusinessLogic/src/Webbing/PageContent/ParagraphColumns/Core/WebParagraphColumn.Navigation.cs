using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

public partial class WebParagraphColumn
{
    public WebArticle? GetFirstArticle() => GetArticles().FirstOrDefault();
}
