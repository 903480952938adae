/*
 * A compact row for one file asset: its id, owning category, name, size and modification time.
 * Size and modification time each also have a preformatted string for display.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using System;

namespace NorvoFen.Main.MainMaui.Components.Files.Main.Models
{
	public sealed class WebFileAssetCompactViewModel
	{
		public int Id { get; set; }
		public int CategoryId { get; set; }
		public string? Name { get; set; }
		public long Size { get; set; }
		public string? SizeFormatted { get; set; }
		public DateTime Modified { get; set; }
		public string? ModifiedFormatted { get; set; }
	}
}
