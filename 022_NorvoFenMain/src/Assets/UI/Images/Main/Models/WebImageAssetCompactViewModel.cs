/*
 * Flat view model for one image asset. It pairs raw values such as Size, Modified, PixelDimensions
 * and AltText with preformatted text fields for display, and it carries flags for the SVG and WebP
 * image types.
 */
using System.Drawing;

#nullable enable

namespace NorvoFen.Main.Assets.UI.Images.Main.Models;

public sealed class WebImageAssetCompactViewModel
{
	public int Id { get; set; }

	public string? ObjectId { get; set; }

	public int CategoryId { get; set; }

	public string? CategoryName { get; set; }

	public string? Name { get; set; }

	public string? OutputFileName { get; set; }

	public string? FilePath { get; set; }

	public bool FileExists { get; set; }

	public long Size { get; set; }

	public string? SizeFormatted { get; set; }

	public DateTime Modified { get; set; }

	public string? ModifiedFormatted { get; set; }

	/// <summary>
	/// Nullable, so a missing dimension is kept apart from a size of 0 by 0.
	/// </summary>
	public Size? PixelDimensions { get; set; }

	public string? PixelDimensionsFormatted { get; set; }

	public string? AltText { get; set; }

	public string? AltTextMissingFormatted { get; set; }

	public bool IsSvgImage { get; set; }

	public bool IsWebPImage { get; set; }

	public bool CanProcessWebPImage { get; set; }

	public int ImageRevision { get; set; }
}
