/*
 * Builds copies of root and child style categories so callers can work on a copy and leave the
 * source object unchanged. The Clone methods create a fresh object and fill it through the
 * matching Copy method. CopyRoot copies the scalar properties, then rebuilds the target's child
 * list from new clones of each source child.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;

namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Categories;

internal static class ArticleStyleCategoryCloneHelper
{
	public static WebStyleRootCategory CloneRoot(WebStyleRootCategory source)
	{
		WebStyleRootCategory result = new();
		CopyRoot(source, result);
		return result;
	}

	public static WebStyleChildCategory CloneChild(WebStyleChildCategory source)
	{
		WebStyleChildCategory result = new();
		CopyChild(source, result);
		return result;
	}

	/// <summary>
	/// A null source returns at once and leaves the target untouched, so CloneRoot(null) yields a
	/// default-constructed root.
	/// </summary>
	public static void CopyRoot(WebStyleRootCategory source, WebStyleRootCategory target)
	{
		if (source is null)
		{
			return;
		}

		target.UIName = source.UIName;
		target.InternalName = source.InternalName;
		target.OrderPosition = source.OrderPosition;
		target.IsSelectable = source.IsSelectable;
		target.IsDefaultCategory = source.IsDefaultCategory;
		target.IsDefaultForExport = source.IsDefaultForExport;
		target.IsFallbackForWidgetsWithNonExistingCategory = source.IsFallbackForWidgetsWithNonExistingCategory;
		target.IsForOnlineShop = source.IsForOnlineShop;
		target.LoadedFromJsonFilePath = source.LoadedFromJsonFilePath;
		target.Scope = source.Scope;
		target.Version = source.Version;

		// Clearing first replaces the target's old children instead of appending to them. Each
		// child is a new object, so later edits to the copy's children never reach the source. A
		// null entry becomes a default child, because CopyChild returns early.
		target.ChildCategories.Clear();
		foreach (WebStyleChildCategory child in source.ChildCategories)
		{
			target.ChildCategories.Add(CloneChild(child));
		}
	}

	/// <summary>
	/// Copies only the four fields a child category carries; a null source leaves the target
	/// unchanged.
	/// </summary>
	public static void CopyChild(WebStyleChildCategory source, WebStyleChildCategory target)
	{
		if (source is null)
		{
			return;
		}

		target.UIName = source.UIName;
		target.InternalName = source.InternalName;
		target.OrderPosition = source.OrderPosition;
		target.IsDefaultChildCategory = source.IsDefaultChildCategory;
	}
}
