/*
 * A mutable set of fonts and colors for drawing the tag selection: one font for each of three row
 * depths, plus canvas, text-state and separator colors. Any of the fonts may be left null.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.BackendDimensions;

public sealed class TagSelectionAppearanceInfos
{
  public Font? RootFont { get; set; }
  public Font? ChildFont { get; set; }
  public Font? ChildChildFont { get; set; }

  public Color CanvasBackgroundColor { get; set; }
  public Color TextColorNormal { get; set; }
  public Color TextColorHover { get; set; }
  public Color TextColorSelected { get; set; }

  public Color VerticalSeparatorColor { get; set; }
  public Color SelectedItemOnHorizontalSeparatorColor { get; set; }
  public Color HorizontalSeparatorColor { get; set; }
}
