/*
 * Event data for a right click on a layout item, holding its index, layout, mouse buttons and
 * screen position, all fixed at construction. Because it derives from CancelEventArgs, a handler
 * can set Cancel to turn the click down.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.Frontend;

public class LayoutItemRightClickEventArgs : CancelEventArgs
{
  public LayoutItemRightClickEventArgs(int index, BaseLayoutInfo item, MouseButtons buttons, Point screenPos)
  {
    Index = index;
    Item = item;
    Buttons = buttons;
    ScreenPos = screenPos;
  }

  public int Index { get; }

  public BaseLayoutInfo Item { get; }

  public MouseButtons Buttons { get; }

  public Point ScreenPos { get; }
}
