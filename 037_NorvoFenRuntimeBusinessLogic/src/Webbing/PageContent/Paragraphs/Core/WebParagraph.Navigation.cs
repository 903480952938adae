using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

public partial class WebParagraph
{
    /// <summary>The paragraph's articles, column by column.</summary>
    public List<WebArticle> GetArticles(ArticleActiveMode activeMode = ArticleActiveMode.All) =>
        Columns.SelectMany(c => c.GetArticles(activeMode)).ToList();

    public WebArticle? GetFirstArticle() => GetArticles().FirstOrDefault();

    /// <summary>This paragraph and the ones after it in its container, in their order.</summary>
    public WebParagraphCollection GetFollowingSiblingsPlusMe()
    {
        var siblings = Container?.Paragraphs ?? new WebParagraphCollection(new[] { this });
        var index = siblings.FindIndex(p => p.ID == ID);
        return new WebParagraphCollection(index < 0 ? new[] { this } : siblings.Skip(index));
    }
}
