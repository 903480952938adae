// Stand-in for the header element arguments of DevExpress.Utils.Drawing (DevExpress WinForms, paid): a column header's caption, caption rectangle and inner elements (sort/filter glyphs).
using System.Collections.ObjectModel;
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    /// <summary>One inner element of a header: its painter and arguments.</summary>
    public class DrawElementInfo
    {
        public DrawElementInfo(ObjectPainter elementPainter, ObjectInfoArgs elementInfo) { ElementPainter = elementPainter; ElementInfo = elementInfo; }
        public ObjectPainter ElementPainter { get; set; }
        public ObjectInfoArgs ElementInfo { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class DrawElementInfoCollection : Collection<DrawElementInfo> { }

    /// <summary>A header cell: caption, where it is drawn and the glyphs inside.</summary>
    public class HeaderObjectInfoArgs : StyleObjectInfoArgs
    {
        public string Caption { get; set; }
        public Rectangle CaptionRect { get; set; }
        public DrawElementInfoCollection InnerElements { get; } = new();
    }
}
