// Stand-in additions for the tree list of DevExpress WinForms: the open/close (expand) button draw info and the look-and-feel colour helper that tree painters call.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    /// <summary>Draw info of an expand/collapse button: Opened is true for an expanded node.</summary>
    public class OpenCloseButtonInfoArgs : StyleObjectInfoArgs
    {
        public OpenCloseButtonInfoArgs(GraphicsCache cache) : base(cache) { }
        public OpenCloseButtonInfoArgs(GraphicsCache cache, Rectangle bounds, bool opened, AppearanceObject appearance, ObjectState state)
            : base(cache, bounds, appearance, state) { Opened = opened; }

        public bool Opened { get; set; }
    }

    public static class GraphicsCacheXtraTreeListExtensions
    {
        /// <summary>Draws an image at its own size at the top-left corner of a rectangle.</summary>
        public static void DrawImageUnscaled(this GraphicsCache cache, Image image, Rectangle bounds) => cache.DrawImageUnscaled(image, bounds.Location);
    }
}

namespace DevExpress.LookAndFeel
{
    public static class LookAndFeelHelper
    {
        /// <summary>Skins draw in plain system colours here, so a colour resolves to itself under any look and feel.</summary>
        public static Color GetSystemColor(UserLookAndFeel lookAndFeel, Color color) => color;
    }
}
