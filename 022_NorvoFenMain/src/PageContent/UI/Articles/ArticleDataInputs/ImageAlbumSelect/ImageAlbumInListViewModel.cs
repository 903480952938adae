/*
 * Wraps an asset category for list display, passing through its name and ID and holding a settable
 * list index.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ImageAlbumSelect;

using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;

public sealed class ImageAlbumInListViewModel
{
	public int Index { get; set; }

	public required WebAssetCategory Album { get; init; }

	public string Name => Album.UINameIntelligent;
	public int Id => Album.ID;
}
