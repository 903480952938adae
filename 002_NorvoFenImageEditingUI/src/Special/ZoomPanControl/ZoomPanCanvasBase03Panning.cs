/*
 * Lets the user drag the image with the left mouse button to change InMemoryImageToCropRectOffset.
 * Mouse down records the pointer position and the offset at that moment. Each move with the left
 * button held sets the offset to that starting value plus the pointer's total displacement, and
 * mouse up restores the hand cursor.
 */
using NorvoFen.ExtendedControls.Core;

namespace NorvoFen.ImageEditing.UI.Special.ZoomPanControl;

public class ZoomPanCanvasBase03Panning : ZoomPanCanvasBase02Drawing
{
    private int _tempMousePositionX;
    private int _tempMousePositionY;
    private float _tempScrollValueX;
    private float _tempScrollValueY;
    
    public ZoomPanCanvasBase03Panning()
    {
        this.Cursor = Cursors.Hand;
    }

    private void rememberFirstMousePosition(Point point)
    {
        _tempMousePositionX = point.X;
        _tempMousePositionY = point.Y;
        _tempScrollValueX = InMemoryImageToCropRectOffset.X;
        _tempScrollValueY = this.InMemoryImageToCropRectOffset.Y;

        this.Cursor = Cursors.SizeAll;
    }
    
    private void releaseMousePosition()
    {
        this.Cursor = Cursors.Hand;
    }

    private void setMouseMovePosition(Point point, MouseButtons buttons)
    {
        // Panning happens only when the left button alone is held. A move with no button, another
        // button or a button combination leaves the offset unchanged.
        if (buttons == MouseButtons.Left)
        {
            var deltaX = point.X - _tempMousePositionX;
            var deltaY = point.Y - _tempMousePositionY;

            // For example, with a starting offset of (20, 5), a press at (100, 100) and a move to
            // (130, 90), the new offset is (50, -5).
            var newOffsetX = deltaX + _tempScrollValueX;
            var newOffsetY = deltaY + _tempScrollValueY;
            
            this.InMemoryImageToCropRectOffset = new Point((int)newOffsetX, (int)newOffsetY);
            Invalidate();
        }
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        
        rememberFirstMousePosition(e.Location);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        
        setMouseMovePosition(e.Location, e.Button);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        
        releaseMousePosition();
    }
}
