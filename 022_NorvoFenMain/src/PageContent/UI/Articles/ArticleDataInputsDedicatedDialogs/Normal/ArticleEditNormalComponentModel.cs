using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Base;


namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Normal;



/// <summary>
/// Model for the normal article edit component.
/// </summary>
public sealed class ArticleEditNormalComponentModel
	: ArticleEditComponentModelBase
{
}
