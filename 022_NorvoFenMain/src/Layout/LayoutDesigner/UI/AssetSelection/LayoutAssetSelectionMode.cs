namespace NorvoFen.Main.Layout.LayoutDesigner.UI.AssetSelection;

/// <summary>
/// What the layout designer's asset selection picks: an image, a file or the logo.
/// </summary>
public enum LayoutAssetSelectionMode
{
	Image,
	File,
	Logo
}
