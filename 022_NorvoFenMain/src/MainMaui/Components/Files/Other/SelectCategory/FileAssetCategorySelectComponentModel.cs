/*
 * Empty form model behind the category dialog's edit context, plus the result carrying the chosen
 * category id.
 */
using System.ComponentModel.DataAnnotations;

namespace NorvoFen.Main.MainMaui.Components.Files.Other.SelectCategory;

public sealed class FileAssetCategorySelectComponentModel
{
}

public sealed class FileAssetCategorySelectComponentResult
{
	public int SelectedCategoryId { get; set; }
}
