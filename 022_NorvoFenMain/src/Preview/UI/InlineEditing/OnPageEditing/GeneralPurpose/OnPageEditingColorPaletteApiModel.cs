/*
 * Holds a palette ID and its colours, each given both as an HTML colour string, empty by default,
 * and as a System.Drawing.Color value.
 */
using System.Collections.Generic;
using System.Drawing;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{
  internal sealed class OnPageEditingColorPaletteApiModel
  {
    public int Id { get; set; }
    public List<OnPageEditingColorPaletteEntryApiModel> Colors { get; set; }
  }

  internal sealed class OnPageEditingColorPaletteEntryApiModel
  {
    public string HtmlColor { get; set; } = string.Empty;
    public Color Color { get; set; }
  }
}
