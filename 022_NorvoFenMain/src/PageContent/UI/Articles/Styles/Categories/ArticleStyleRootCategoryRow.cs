/*
 * Wraps a root style category as a list row and exposes its fields with null names turned into
 * empty strings.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Categories;

using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;

internal sealed class ArticleStyleRootCategoryRow
{
	public ArticleStyleRootCategoryRow(WebStyleRootCategory category)
	{
		// Gives each row a random 32-hex-digit key with no hyphens; it stays the same when
		// Category is replaced through the setter.
		this.Key = Guid.NewGuid().ToString("N");
		this.Category = category;
	}

	public string Key { get; }
	public WebStyleRootCategory Category { get; set; }

	public string UIName => this.Category.UIName ?? string.Empty;
	public string InternalName => this.Category.InternalName ?? string.Empty;
	public int OrderPosition => this.Category.OrderPosition;
	public bool IsDefaultCategory => this.Category.IsDefaultCategory;
	public bool IsSelectable => this.Category.IsSelectable;
	public int ChildCategoryCount => this.Category.ChildCategories.Count;

	/// <summary>
	/// Joins both names with a space, so a search on either name can match.
	/// </summary>
	public string FilterSearchString => this.UIName + " " + this.InternalName;
}
