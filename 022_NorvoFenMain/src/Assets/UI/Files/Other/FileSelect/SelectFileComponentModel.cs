/*
 * Shared state for the file picker: SelectFileComponent fills it once and passes the same instance
 * to both child components. WantFillFilesForCategoryId holds a category requested before the files
 * pane existed.
 */
using System.Collections.Generic;
using NorvoFen.Main.Assets.UI.Files.Main.Models;

namespace NorvoFen.Main.Assets.UI.Files.Other.FileSelect;

public sealed class SelectFileComponentModel
{
	public bool ShouldDisplayCategories { get; set; } = false;
	public AssetSelectionMode SelectionMode { get; set; }
	public string? AllowedFileTypes { get; set; } = null;
	public bool EnableNoneButton { get; set; }
	public List<string> FileOids { get; set; } = new List<string>();
	public List<WebAssetCategoryCompactViewModel>? TreeDataSource { get; set; }
	public int SelectedCategoryId { get; set; } = 0;
	public List<WebFileAssetCompactViewModel> SelectedFiles { get; set; } = new List<WebFileAssetCompactViewModel>();
	public int? WantFillFilesForCategoryId { get; set; }
}
