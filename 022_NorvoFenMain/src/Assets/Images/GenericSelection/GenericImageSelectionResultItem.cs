/*
 * Describes one chosen image by its file, its image asset object ID and a suggested file name.
 */
using System.IO;

namespace NorvoFen.Main.Assets.Images.GenericSelection;

public sealed class GenericImageSelectionResultItem
{
	public FileInfo SelectedFilePath
	{
		get;
		set;
	}

	public string SelectedImageAssetObjectID
	{
		get;
		set;
	}

	public string SuggestedFileName
	{
		get;
		set;
	}
}
