/*
 * Provides size bounds and labels for the three smaller choices in the import dialog. The bounds
 * cap width at 300, 600 and 900, each with a height of 10000. The labels are read from resources
 * on every access.
 */
using System.Drawing;

using NorvoFen.Main.Properties;
// ReSharper disable StringLiteralTypo

namespace NorvoFen.Main.Assets.UI.Images.Other.ImportChangeSize;

public static class ImportImageSizes
{
	public static readonly Size ImageScaleSize1 = new Size(300, 10000);
	public static readonly Size ImageScaleSize2 = new Size(600, 10000);
	public static readonly Size ImageScaleSize3 = new Size(900, 10000);
	public static readonly Size DefaultResizeSize = new Size(800, 600);
	public static string       ImageSizeText1     => Resources.AssetManagementImagesUIHelper_ImageSizeText1;
	public static string       ImageSizeText2     => Resources.AssetManagementImagesUIHelper_ImageSizeText2;
	public static string       ImageSizeText3     => Resources.AssetManagementImagesUIHelper_ImageSizeText3;
}
