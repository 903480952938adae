/*
 * Holds the size picked in the dialog, with both dimensions at Int32.MaxValue when Original is
 * chosen.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace NorvoFen.Main.Assets.UI.Images.Other.ImportChangeSize;

[SuppressMessage("ReSharper", "ClassCanBeSealed.Global")]
public sealed class ImportChangeSizeComponentResult
{
	public Size ImageSize { get; set; }
}
