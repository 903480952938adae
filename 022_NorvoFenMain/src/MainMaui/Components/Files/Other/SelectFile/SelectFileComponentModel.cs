/*
 * Holds the category list shared by the dialog and its tree. Null means not loaded yet.
 */
using System.Collections.Generic;
using NorvoFen.Main.MainMaui.Components.Files.Main.Models;

namespace NorvoFen.Main.MainMaui.Components.Files.Other.SelectFile
{
	public sealed class SelectFileComponentModel
	{
		public List<WebAssetCategoryCompactViewModel> TreeDataSource { get; set; }
	}
}
