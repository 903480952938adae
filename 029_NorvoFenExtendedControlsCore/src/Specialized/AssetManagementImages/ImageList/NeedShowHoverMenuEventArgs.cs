/*
 * Event data holding the screen position where a hover menu is requested.
 */
namespace NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList;

public class NeedShowHoverMenuEventArgs : EventArgs
{
    public NeedShowHoverMenuEventArgs(Point screenPosition)
    {
        ScreenPosition = screenPosition;
    }

    public Point ScreenPosition { get; }
}
