/*
 * Describes a mouse click on an item: its index, the item, the buttons and a screen position, all
 * fixed at construction. As cancel event args, it also carries a Cancel flag that handlers can
 * set.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.Frontend;

public class RightClickOnItemEventArgs : System.ComponentModel.CancelEventArgs
{
    public RightClickOnItemEventArgs(int index, BaseTabItemInfo item, MouseButtons buttons, Point screenPos)
    {
        Index    = index;
        Item      = item;
        Buttons   = buttons;
        ScreenPos = screenPos;
    }

    public int Index
    {
        get;
        private set;
    }

    public BaseTabItemInfo Item
    {
        get;
        private set;
    }

    public MouseButtons Buttons
    {
        get;
        private set;
    }

    public Point ScreenPos
    {
        get;
        private set;
    }
}
