/*
 * Event data that carries the id of the newly selected file category.
 */
using System;

namespace NorvoFen.Main.MainMaui.Components.Files.Main.Content;

public sealed class FileAssetCategoriesCategoryChangedEventArgs : EventArgs
{
	public required int CategoryId { get; init; }
}
