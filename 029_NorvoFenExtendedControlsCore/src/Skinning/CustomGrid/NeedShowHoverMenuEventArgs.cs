/*
 * Event data for MyGridView.NeedShowHoverMenu: the clicked row's handle and the gear icon's
 * bottom-left corner in screen coordinates.
 */
using System;
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;

public class NeedShowHoverMenuEventArgs : EventArgs
{
    public NeedShowHoverMenuEventArgs(int rowHandle, Point screenPosition)
    {
        this.ScreenPosition = screenPosition;
        this.RowHandle = rowHandle;
    }

    public Point ScreenPosition { get; }
    public int RowHandle { get; }
}
