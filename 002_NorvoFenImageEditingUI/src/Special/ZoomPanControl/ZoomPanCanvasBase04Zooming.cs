/*
 * Adds mouse-wheel zooming of the in-memory image factor, plus an application-wide message filter
 * that forwards wheel messages to the control under the pointer. The filter is registered in the
 * constructor and removed in Dispose, so each instance stays in the application's filter list
 * until it is disposed.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using NorvoFen.ExtendedControls.Core;

namespace NorvoFen.ImageEditing.UI.Special.ZoomPanControl;

public class ZoomPanCanvasBase04Zooming : ZoomPanCanvasBase03Panning, IMessageFilter
{
    public const int DefaultMouseWheelInMemoryZoomPPercentagePerStep = 10;

    public ZoomPanCanvasBase04Zooming()
    {
        if (!this.DesignMode)
        {
            Application.AddMessageFilter(this);
            MouseWheelInMemoryZoomPercentagePerStep = DefaultMouseWheelInMemoryZoomPPercentagePerStep;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            Application.RemoveMessageFilter(this);
        }
        base.Dispose(disposing);
    }

    [DllImport("user32.dll")]
    private static extern IntPtr WindowFromPoint(Point pt);

    [DllImport("user32.dll")]
    private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

    [ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
    public int MouseWheelInMemoryZoomPercentagePerStep { get; set; }

    /// <summary>
    /// The message is re-sent to the control under the cursor when that control is not its target,
    /// and this filter then swallows it. LParam is split into x (low 16 bits) and y (high 16 bits).
    /// </summary>
    bool IMessageFilter.PreFilterMessage(ref Message m)
    {
        // 0x20A is the Win32 mouse-wheel message, whose coordinates are in screen space, as
        // WindowFromPoint expects. The casts to short keep negative coordinates correct on
        // monitors placed left of or above the primary monitor.
        if (m.Msg == 0x20A)
        {
            var lParam = unchecked((int)m.LParam.ToInt64());
            var hWnd = WindowFromPoint(new Point(unchecked((short)(lParam & 0xffff)), unchecked((short)(lParam >> 16))));
            
            // A message is forwarded only when the window under the pointer belongs to a WinForms
            // control and is not already the message's target. Returning true then stops the
            // original delivery.
            if (hWnd != IntPtr.Zero && hWnd != m.HWnd && (Control.FromHandle(hWnd) is not null))
            {
                SendMessage(hWnd, m.Msg, m.WParam, m.LParam);
                return true;
            }
        }

        return false;
    }
    protected override void OnMouseWheel(MouseEventArgs e)
    {
        base.OnMouseWheel(e);

        // Delta is 120 per wheel notch. At the default 10% step, one notch up adds 0.1 to the
        // factor (1.0 becomes 1.1), and two notches down subtract 0.2.
        var modifier = (e.Delta / 120f);
        this.InMemoryImageZoomFactor = InMemoryImageZoomFactor + modifier * MouseWheelInMemoryZoomPercentagePerStep / 100f;
        
        Invalidate();
    }
}
