/*
 * Tab that an image editing view opens on first.
 */
namespace NorvoFen.Main.Assets.UI.Images.Other.Models;

public enum ImageEditInitialTabPage
{
	Home,
	CropZoom,
	FocusPoint
}
