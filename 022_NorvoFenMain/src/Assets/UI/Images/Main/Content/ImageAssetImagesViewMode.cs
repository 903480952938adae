/*
 * Chooses whether image assets are shown as tiles or as a list.
 */
namespace NorvoFen.Main.Assets.UI.Images.Main.Content;

internal enum ImageAssetImagesViewMode
{
	Tiles,
	List,
}
