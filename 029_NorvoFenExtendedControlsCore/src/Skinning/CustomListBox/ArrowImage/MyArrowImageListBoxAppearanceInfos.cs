/*
 * Holds plain data for the arrow-image list box: an event argument that carries the tab page being
 * initialized, and a set of font and colors for normal, hover and selected states.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage;

public class InitializeTabPageEventArgs : EventArgs
{
  public InitializeTabPageEventArgs( DevExpress.XtraTab.XtraTabPage page )
  {
    TabPage = page;
  }

  public DevExpress.XtraTab.XtraTabPage TabPage { get; }
}

/// <summary>
/// The properties are init-only, so a set of colors is fixed once its object initializer has run.
/// </summary>
public sealed class MyArrowImageListBoxAppearanceInfos
{
  public Font Font { get; init; }
  public Color BackgroundColor { get; init; }
  public Color GroupBoxBackgroundColor { get; init; }
  public Color RightSeparatorLineColor { get; init; }
  public Color TextColorNormal { get; init; }
  public Color TextColorHover { get; init; }
  public Color TextColorSelected { get; init; }
  public Color BackColorNormal { get; init; }
  public Color BackColorHover { get; init; }
  public Color BackColorSelected { get; init; }
}
