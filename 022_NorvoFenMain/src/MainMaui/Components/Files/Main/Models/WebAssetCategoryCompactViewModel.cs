/*
 * A flat view model for an asset category, holding its id, its parent id and a display name.
 * Extension methods build it from WebAssetCategory items and sort lists of it by name.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using System;
using System.Collections.Generic;
using System.Linq;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Files.Main.Models
{
	public sealed class WebAssetCategoryCompactViewModel
	{
		public int Id { get; set; }
		public int ParentId { get; set; }
		public string Name { get; set; } = string.Empty;
	}
	public static class WebAssetCategoryCompactViewModelExtensions
	{
		public static void SortIntelli(this List<WebAssetCategoryCompactViewModel> list)
		{
			// A null list is skipped through the null-conditional call. Otherwise the list is
			// sorted in place by Name using the CompareNoCase extension.
			list?.Sort((a, b) => a.Name.CompareNoCase(b.Name));
		}
		public static List<WebAssetCategoryCompactViewModel>? Transform(this List<WebAssetCategory>? model)
		{
			// A null source gives null, not an empty list, so callers must keep handling null.
			if (model == null)
			{
				return null;
			}

			var result = model.Select(m => m.Transform()).ToList();
			return result;
		}
		public static void FillFromOther(this WebAssetCategoryCompactViewModel @this, WebAssetCategory other)
		{
			@this.Id = other.ID;
			@this.ParentId = other.ParentID;
			// A ParentID of zero or less marks the root, which is always shown as "Hauptordner"
			// whatever its stored name. For example, ParentID 0 gives "Hauptordner", while
			// ParentID 5 gives other.Name.
			@this.Name = (other.ParentID <= 0) ? "Hauptordner" : other.Name;
		}
		public static WebAssetCategoryCompactViewModel Transform(this WebAssetCategory model)
		{
			WebAssetCategoryCompactViewModel result = new WebAssetCategoryCompactViewModel();
			result.FillFromOther(model);
			return result;
		}
	}
}
