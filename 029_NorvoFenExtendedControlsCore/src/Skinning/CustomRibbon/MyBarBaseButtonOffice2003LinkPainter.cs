/*
 * Draws the keyboard-shortcut text of bar menu links in the skin's shortcut colors instead of the
 * default ones. The static helper is shared with the button link painter.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Painters;
using DevExpress.XtraBars.Styles;
using DevExpress.XtraBars.ViewInfo;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;

public class MyBarBaseButtonOffice2003LinkPainter : BarBaseButtonOffice2003LinkPainter
{
    public MyBarBaseButtonOffice2003LinkPainter(BarManagerPaintStyle paintStyle)
        : base(paintStyle)
    {
    }

    protected override void DrawLinkShortcut(BarLinkPaintArgs e, BarLinkState state)
    {
        DoDrawLinkShortcut(e, state, DrawParameters);
    }

    internal static void DoDrawLinkShortcut(BarLinkPaintArgs e, BarLinkState state, BarDrawParameters drawParameters)
    {
        if (!e.LinkInfo.IsDrawPart(BarLinkParts.Shortcut))
        {
            return;
        }

        // When the caption runs into the shortcut area, the shortcut is left undrawn rather than
        // painted over the caption.
        if (e.LinkInfo.Rects[BarLinkParts.Caption].Right > e.LinkInfo.Rects[BarLinkParts.Shortcut].Left)
        {
            return;
        }

        // Highlighted links use the hover shortcut color; every other state uses the normal one.
        var brush = ProducerSkinManager.Instance.GetUntranslatedBrush(state == BarLinkState.Highlighted
                                              ? ProducerSkinManager.Instance.CurrentSkin.MainFormRibbonAppearanceInfos.SubMenuHoverShortcutColor
                                              : ProducerSkinManager.Instance.CurrentSkin.MainFormRibbonAppearanceInfos.SubMenuNormalShortcutColor);

        // The holder is disposed when the method returns, so it stays alive across the DrawString
        // call below.
        using var fontHolder = HighDpiTools.CreateFontHighDpiFixerHolder(e.LinkInfo.Font, e.Cache, e.LinkInfo.BarControl);
        PaintHelper.DrawString(e.Cache, e.LinkInfo.ShortCutDisplayText, e.LinkInfo.Font, brush, e.LinkInfo.Rects[BarLinkParts.Shortcut], drawParameters.ShortCutStringFormat, false);
    }
}
