/*
 * Converts WebFileAsset objects into compact view models and sorts lists of them by name. The list
 * overload returns null for null input; otherwise it maps each asset in order through
 * FillFromOther.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Files.Main.Models;

public static class WebFileAssetCompactViewModelExtensions
{
	public static void SortIntelli(this List<WebFileAssetCompactViewModel> list)
	{
		// Sorts in place by name, ignoring case; a null list is silently skipped.
		list?.Sort((a, b) => a.Name.CompareNoCase(b.Name));
	}

	public static List<WebFileAssetCompactViewModel> Transform(this List<WebFileAsset> model)
	{
		if (model is null)
		{
			return null;
		}

		return model.Select(m => Transform(m))
					.ToList();
	}

	public static void FillFromOther(
		this WebFileAssetCompactViewModel @this,
		WebFileAsset other)
	{
		@this.Id = other.ID;
		@this.CategoryId = other.CategoryID;
		@this.Name = other.Name;
		@this.Size = other.FileSize;
		@this.Modified = other.FileChangeDate;

		@this.SizeFormatted = StringHelper.FormatFileSize(other.FileSize, null);
		// "g" gives the short date plus short time of the current culture.
		@this.ModifiedFormatted = other.FileChangeDate.ToString("g");
	}

	public static WebFileAssetCompactViewModel Transform(this WebFileAsset model)
	{
		var o = new WebFileAssetCompactViewModel();
		FillFromOther(o, model);
		return o;
	}
}
