/*
 * Result base with the edited article's ID and an optional ID of an article to go to.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Base;

public abstract class ArticleEditComponentResultBase
{
    public int ArticleId { get; set; }
    public int? WantGotoArticleId { get; set; } = default(int?);
}
