/*
 * Carries the edited root category back from the editor modal; required forces every initializer
 * to set it.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Categories;

using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;

public sealed class ArticleStyleRootCategoryComponentResult
{
	public required WebStyleRootCategory Category { get; init; }
}
