using System;
namespace NorvoFen.Main.Assets.UI.Files.Main.Content;

/// <summary>
/// event that is callen when the category has changed.
/// </summary>
public sealed class FileAssetFilesReloadCategoryEventArgs : EventArgs
{
	/// <summary>
	/// Id of the category whose files are to be loaded again.
	/// </summary>
	public required int CategoryId { get; init; }
}
