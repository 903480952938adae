/*
 * Adds an SVG test for a result item, handing its selected file, or null for a null item, to
 * SvgHelper.IsSvgImage.
 */
using Zeta.VoyagerLibrary.Core.Tools.Imaging;

namespace NorvoFen.Main.Assets.Images.GenericSelection;

public static class GenericImageSelectionResultItemExtensions
{
	public static bool IsSvg(this GenericImageSelectionResultItem item)
	{
		return SvgHelper.IsSvgImage(item?.SelectedFilePath);
	}
}
