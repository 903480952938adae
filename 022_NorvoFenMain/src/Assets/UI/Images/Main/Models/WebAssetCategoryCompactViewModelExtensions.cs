/*
 * Maps WebAssetCategory records to compact view models and sorts lists of them by name. The list
 * Transform calls the single-item Transform for each element, and that in turn uses FillFromOther.
 */
using ZetaShortPaths;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;

namespace NorvoFen.Main.Assets.UI.Images.Main.Models;

public static class WebAssetCategoryCompactViewModelExtensions
{
	public static void SortIntelli(this List<WebAssetCategoryCompactViewModel>? list)
	{
		// Sorts in place; a null list is left unchanged.
		list?.Sort((a, b) => a.Name.CompareNoCase(b.Name));
	}

	public static List<WebAssetCategoryCompactViewModel>? Transform(this List<WebAssetCategory>? model)
	{
		if (model == null)
		{
			return null;
		}

		// Select keeps the source order, so the result lines up one-to-one with the input list.
		return model.Select(m => m.Transform()).ToList();
	}

	public static void FillFromOther(this WebAssetCategoryCompactViewModel @this, WebAssetCategory other)
	{
		// Source model: WebAssetCategory with Things Properties Like ID, ParentID and Name
		@this.Id = other.ID;
		// IconCssClass is not touched, so a fresh instance keeps its default icon class.
		@this.ParentId = other.ParentID;
		@this.Name = other.UINameIntelligent;
	}

	public static WebAssetCategoryCompactViewModel Transform(this WebAssetCategory model)
	{
		var n = new WebAssetCategoryCompactViewModel();
		FillFromOther(n, model);
		return n;
	}
}
