// Stand-in for Manina.Windows.Forms.LayoutEventArgs of the ImageListView library (written from its
// callers): the renderer may shrink the area the items are laid out in.
using System.Drawing;

namespace Manina.Windows.Forms;

public class LayoutEventArgs : EventArgs
{
    public LayoutEventArgs(Rectangle itemAreaBounds)
    {
        ItemAreaBounds = itemAreaBounds;
    }

    public Rectangle ItemAreaBounds { get; set; }
}
