/*
 * Holds settable colors for grid row selection and hover, hover icons and column headers; each
 * property stays Color.Empty until assigned, and nothing here applies them.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;

public sealed class MyGridAppearanceInfos
{
  public Color GridViewRowSelectedItemBackgroundColor { get; set; }
  public Color GridViewRowHoverItemBackgroundColor { get; set; }

  public Color HoverIconNormalForegroundColor { get; set; }
  public Color HoverIconHoverForegroundColor { get; set; }

  public Color GridViewHeaderTextColor { get; set; }
  public Color GridViewHeaderNormalBackgroundColor { get; set; }
  public Color GridViewHeaderHoverBackgroundColor { get; set; }
  public Color GridViewHeaderPressedBackgroundColor { get; set; }
}
