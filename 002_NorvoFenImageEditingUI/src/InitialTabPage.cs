/*
 * Lists the tabs an editor can open on: home, crop and zoom, or focus point.
 */
namespace NorvoFen.ImageEditing.UI;

public enum InitialTabPage{
	Home,
	CropZoom,
	FocusPoint
}
