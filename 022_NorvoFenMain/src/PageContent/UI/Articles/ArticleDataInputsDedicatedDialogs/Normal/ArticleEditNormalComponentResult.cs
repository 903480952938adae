using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Base;


namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Normal;

/// <summary>
/// Result data of editing a normal article.
/// </summary>
public sealed class ArticleEditNormalComponentResult
	: ArticleEditComponentResultBase
{
}
