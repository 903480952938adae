/*
 * Event data holding a single category id, which must be set in the object initializer and stays
 * fixed.
 */
using System;

namespace NorvoFen.Main.Assets.UI.Files.Main.Content;

public sealed class FileAssetCategoriesReloadCategoryFilesEventArgs : EventArgs
{
	public required int CategoryId { get; init; }
}
