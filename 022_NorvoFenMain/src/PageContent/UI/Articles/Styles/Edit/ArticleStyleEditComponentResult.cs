/*
 * Holds the outcome of the article style edit modal: whether changes were saved, the style, and
 * its folder scope.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Edit;

public sealed class ArticleStyleEditComponentResult
{
	public bool SavedChanges { get; init; }

	public WebArticleStyle Style { get; init; } = default!;

	public FolderScope StoreLocation { get; init; }
}
