/*
 * Holds the category list that both panes of the file-management popup receive as their shared
 * model.
 */
using NorvoFen.Main.MainMaui.Components.Files.Main.Models;
using System.Collections.Generic;

namespace NorvoFen.Main.MainMaui.Components.Files.Main
{
	public sealed class AssetManagementFilesComponentModel
	{
		public List<WebAssetCategoryCompactViewModel>? TreeDataSource { get; set; } = null;
	}
}
