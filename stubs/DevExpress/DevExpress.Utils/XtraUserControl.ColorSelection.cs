// Stand-in addition for DevExpress.XtraEditors.XtraUserControl (written from its callers in 007):
// the designer's AutoScrollPositionX/Y, which set the horizontal/vertical part of AutoScrollPosition.
// XtraUserControl is not partial here, so they are extension properties, in the global namespace
// so that the designer code sees them without a using.
using System.Drawing;
using DevExpress.XtraEditors;

public static class XtraUserControlColorSelectionExtensions
{
    extension(XtraUserControl control)
    {
        public int AutoScrollPositionX
        {
            get => -control.AutoScrollPosition.X;
            set => control.AutoScrollPosition = new Point(value, -control.AutoScrollPosition.Y);
        }

        public int AutoScrollPositionY
        {
            get => -control.AutoScrollPosition.Y;
            set => control.AutoScrollPosition = new Point(-control.AutoScrollPosition.X, value);
        }
    }
}
