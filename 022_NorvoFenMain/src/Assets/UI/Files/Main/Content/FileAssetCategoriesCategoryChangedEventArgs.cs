/*
 * Event data carrying one category id, which every creator must set and cannot later change.
 */
using System;

namespace NorvoFen.Main.Assets.UI.Files.Main.Content;

public sealed class FileAssetCategoriesCategoryChangedEventArgs : EventArgs
{
	public required int CategoryId { get; init; }
}
