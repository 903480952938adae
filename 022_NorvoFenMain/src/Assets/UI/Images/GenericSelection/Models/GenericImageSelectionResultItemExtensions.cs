/*
 * Adds an extension that tells whether an item's selected file is an SVG image, even for a null
 * item.
 */
using Zeta.VoyagerLibrary.Core.Tools.Imaging;

namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;

public static class GenericImageSelectionResultItemExtensions
{
    public static bool IsSvg(this GenericImageSelectionResultItem? item)
    {
        return SvgHelper.IsSvgImage(item?.SelectedFilePath);
    }
}
