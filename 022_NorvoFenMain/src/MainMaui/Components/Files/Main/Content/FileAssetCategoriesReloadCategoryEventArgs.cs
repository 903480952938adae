using System;

namespace NorvoFen.Main.MainMaui.Components.Files.Main.Content;

/// <summary>
/// Event data carrying the id of a category to reload.
/// </summary>
public sealed class FileAssetCategoriesReloadCategoryEventArgs : EventArgs
{
	public required int CategoryId { get; init; }
}
