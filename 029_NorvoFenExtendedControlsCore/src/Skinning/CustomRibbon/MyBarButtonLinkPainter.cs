/*
 * Routes shortcut drawing for button links through the same skin-colored routine as the base
 * button link painter, so both kinds of link look alike.
 */
using DevExpress.XtraBars.Painters;
using DevExpress.XtraBars.Styles;
using DevExpress.XtraBars.ViewInfo;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;

public class MyBarButtonLinkPainter : BarButtonOffice2003LinkPainter
{
    public MyBarButtonLinkPainter(BarManagerPaintStyle paintStyle)
        : base(paintStyle)
    {
    }

    protected override void DrawLinkShortcut(BarLinkPaintArgs e, BarLinkState state)
    {
        MyBarBaseButtonOffice2003LinkPainter.DoDrawLinkShortcut(e, state, DrawParameters);
    }
}
