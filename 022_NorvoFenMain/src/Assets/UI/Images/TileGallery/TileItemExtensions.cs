using System;
using System.Collections.Generic;

namespace NorvoFen.Main.Assets.UI.Images.TileGallery;

public static class TileItemExtensions
{
	/// <summary>Runs the action for each tile, in the list's order.</summary>
	public static void ForEach(this IEnumerable<TileItem> tiles, Action<TileItem> action)
	{
		if (tiles == null) return;
		foreach (var tile in tiles) action(tile);
	}
}
