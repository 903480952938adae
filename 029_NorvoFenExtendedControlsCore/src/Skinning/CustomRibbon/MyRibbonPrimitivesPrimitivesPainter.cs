/*
 * Bar primitives painter that recolors link images, menu check marks and arrows from the current
 * skin's dialog colors. It draws separators only for custom sub-menus. When a link is pressed,
 * open, highlighted or selected, it keeps the owner's fore color. MySkinBarManagerPaintStyle
 * installs it as its primitives painter.
 */
using DevExpress.Utils.Svg;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;

public class MyRibbonPrimitivesPrimitivesPainter : SkinPrimitivesPainter
{
    #region ctor

    public MyRibbonPrimitivesPrimitivesPainter(BarManagerPaintStyle paintStyle) : base(paintStyle)
    {
    }

    #endregion

    #region props

    /// <summary>
    /// Skin of the owning paint style, used to look up bar skin elements.
    /// </summary>
    private Skin Skin => PaintStyle.Skin;

    #endregion

    #region methods

    /// <summary>
    /// Glyphs are recolored unless the item sets AllowGlyphSkinning to False; Default and True both
    /// replace the incoming matrix.
    /// </summary>
    public override void DrawLinkImage(BarLinkPaintArgs e, Rectangle r, ColorMatrix matrix, Image image,
        BarLinkState state)
    {
        //ref: https://supportcenter.devexpress.com/ticket/details/t757487

        if (e.LinkInfo.Link.Item.AllowGlyphSkinning == DefaultBoolean.False)
        {
            base.DrawLinkImage(e, r, matrix, image, state);
        }
        else
        {
            // A link on a MyBar counts as a stand-alone bar icon and gets the HTML toolbar icon
            // color.
            matrix = ImageColorizer.GetColorMatrix(intelligentGetGlyphColorForLinkImage(e.LinkInfo.Bar is MyBar, state,
                e.LinkInfo.OwnerAppearance.ForeColor));
            base.DrawLinkImage(e, r, matrix, image, state);
        }
    }

    /// <summary>
    /// Unlike intelligentGetGlyphColor, this does not treat the Expanded or Checked state as
    /// active, so such links still get the skin icon color.
    /// </summary>
    private static Color intelligentGetGlyphColorForLinkImage(bool asStandAloneBarIcon, BarLinkState state,
        Color fallbackToColor)
    {
        // Any one of these flags returns the owner's fore color.
        if (state.HasFlag(BarLinkState.Pressed) ||
            state.HasFlag(BarLinkState.Open) ||
            state.HasFlag(BarLinkState.Hilighted) ||
            state.HasFlag(BarLinkState.Selected))
        {
            return fallbackToColor;
        }

        MyDialogElementAppearanceInfos info =
            ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos;

        if (!asStandAloneBarIcon)
        {
            return info.IconNormalColor;
        }
        else
        {
            return info.HtmlToolbarIconNormalColor;
        }
    }

    /// <summary>
    /// Links that show their own glyph get the base check drawing. Other links get the skin's popup
    /// menu check element, tinted like other icons.
    /// </summary>
    public override void DrawLinkCheckInMenu(BarLinkPaintArgs e, BarLinkState state, Brush backBrush,
        BarLinkPainter painter)
    {
        // True when the glyph part is not drawn or the link has no image.
        bool dismissOldGlyph = !e.LinkInfo.IsDrawPart(BarLinkParts.Glyph) ||
                               !IsExistsLinkImage(e.LinkInfo);
        if (dismissOldGlyph)
        {
            Rectangle glyphrect = e.LinkInfo.GlyphRect;
            SkinElement elem = Skin[BarSkins.SkinPopupMenuCheck];
            // The using keeps the forced DPI change on the element until the method returns.
            using var c = SafeForcedSkinElementDpiChange.Create(elem, scaleFactor: e.Cache.ScaleFactor,
                setDefaultImagesForCurrentTheme: false);
            var einfo = new SkinElementInfo(elem, glyphrect);
            Size gsize = einfo.Element.Glyph.GetImageBounds(0).Size;
            // A glyph wider than the slot grows the rect by half the difference on each side: a
            // 16x16 glyph in a 12x12 rect inflates by 2 to 16x16, then by 1 more to 18x18.
            if (gsize.Width > glyphrect.Width)
            {
                glyphrect.Inflate((gsize.Width - glyphrect.Width) / 2, (gsize.Height - glyphrect.Height) / 2);
            }

            glyphrect.Inflate(1, 1);
            einfo.Bounds = glyphrect;
            einfo.ImageIndex = dismissOldGlyph ? 0 : 1;
            // The tint comes from the link state passed in, so checked or highlighted states keep
            // the owner's fore color.
            var color = intelligentGetGlyphColor(false, state,
                e.LinkInfo.OwnerAppearance.ForeColor);
            ColorMatrix cm = ImageColorizer.GetColorMatrix(color);
            einfo.ColorMatrix = cm;
            base.CheckUpdateColorizer(e, einfo);
            ObjectPainter.DrawObject(e.Cache, SkinElementPainter.Default, einfo);
            if (dismissOldGlyph)
            {
                return;
            }

            painter.DrawLinkNormalGlyph(e, false);
        }
        else
        {
            base.DrawLinkCheckInMenu(e, state, backBrush, painter);
        }
    }

    /// <summary>
    /// Returns the owner's fore color for active states, including Expanded and Checked. Otherwise
    /// it returns the current skin's normal icon color, or the HTML toolbar icon color for
    /// stand-alone bar icons.
    /// </summary>
    private static Color intelligentGetGlyphColor(bool asStandAloneBarIcon, BarLinkState state, Color fallbackToColor)
    {
        if (state.HasFlag(BarLinkState.Pressed) ||
            state.HasFlag(BarLinkState.Open) ||
            state.HasFlag(BarLinkState.Selected) ||
            state.HasFlag(BarLinkState.Hilighted) ||
            state.HasFlag(BarLinkState.Expanded) ||
            state.HasFlag(BarLinkState.Checked))
        {
            return fallbackToColor;
        }

        MyDialogElementAppearanceInfos info =
            ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos;


        if (!asStandAloneBarIcon)
        {
            return info.IconNormalColor;
        }
        else
        {
            return info.HtmlToolbarIconNormalColor;
        }
    }

    /// <summary>
    /// Separators are drawn only in custom sub-menus; any other source draws nothing.
    /// </summary>
    public override void DrawSubmenuSeparator(GraphicsInfoArgs e, Rectangle rect, BarLinkViewInfo li, object sourceInfo)
    {
        if (sourceInfo is not CustomSubMenuBarControlViewInfo)
            return;

        Rectangle r = rect;
        BarConstants constants = DrawParameters.GetConstants(e.Cache);
        // Centers the line in the separator: a height of 9 and a thickness of 1 move Y down by 4,
        // with integer division.
        r.Y += (constants.SubMenuSeparatorHeight - constants.SubMenuSeparatorLineThickness) / 2;
        r.Height = constants.SubMenuSeparatorLineThickness;
        var sinfo = new SkinElementInfo(Skin[BarSkins.SkinPopupMenuSeparator], r);
        ObjectPainter.DrawObject(e.Cache, SkinElementPainter.Default, sinfo);
    }

    /// <summary>
    /// Down arrows on bar links and right arrows in custom sub-menus are drawn from skin SVG
    /// resources, offset and scaled by dimension settings. All other arrows go to the base painter.
    /// The brush and size are unused in the custom paths.
    /// </summary>
    public override void DrawArrow(GraphicsInfoArgs e, Brush brush, Point cp, int size, MarkArrowDirection arrow)
    {
        if (arrow is MarkArrowDirection.Down && e is BarLinkPaintArgs ea)
        {
            var offsetX = MyMainFormRibbonAppearanceInfos.DimensionInfos.DownArrowOffsetX;
            var offsetY = MyMainFormRibbonAppearanceInfos.DimensionInfos.DownArrowOffsetY;
            var svgScaleFactor = MyMainFormRibbonAppearanceInfos.DimensionInfos.DownArrowSvgScaleFactor;
            // After the offset, cp is the top-left corner of the image, not its center.
            cp.Offset(offsetX, offsetY);


            using Image image = new SvgBitmap(ProducerSkinManager.Instance.CurrentSkin.ExternalResources
                    .MainFormResourcesHolder.LocalToolbarDropDownButtonArrow)
                .Render(null, svgScaleFactor);

            // The tint follows the link's own state, so an expanded or checked drop-down keeps the
            // owner's fore color.
            ImageAttributes colored =
                ImageColorizer.GetColoredAttributes(
                    intelligentGetGlyphColor(false, ea.LinkInfo.LinkState,
                        ea.LinkInfo.OwnerAppearance.ForeColor));
            e.Cache.DrawImage(image, new Rectangle(cp, image.Size),
                new Rectangle(Point.Empty, image.Size), colored);

            return;
        }

        // Only sub-menus built on CustomSubMenuBarControlViewInfo get the custom right arrow.
        if (arrow is MarkArrowDirection.Right && e is BarLinkPaintArgs subMenuArgs &&
            subMenuArgs.SourceInfo is CustomSubMenuBarControlViewInfo)
        {
            var offsetX = MyMainFormRibbonAppearanceInfos.DimensionInfos.RightArrowOffsetX;
            var offsetY = MyMainFormRibbonAppearanceInfos.DimensionInfos.RightArrowOffsetY;
            var svgScaleFactor = MyMainFormRibbonAppearanceInfos.DimensionInfos.RightArrowSvgScaleFactor;
            cp.Offset(offsetX, offsetY);

            using Image image = new SvgBitmap(ProducerSkinManager.Instance.CurrentSkin.ExternalResources
                    .MainFormResourcesHolder.PopupMenuSubmenuArrowRight)
                .Render(null, svgScaleFactor);

            ImageAttributes colored =
                ImageColorizer.GetColoredAttributes(
                    intelligentGetGlyphColor(false, subMenuArgs.LinkInfo.LinkState,
                        subMenuArgs.LinkInfo.OwnerAppearance.ForeColor));
            e.Cache.DrawImage(image, new Rectangle(cp, image.Size), new Rectangle(Point.Empty, image.Size), colored);

            return;
        }

        base.DrawArrow(e, brush, cp, size, arrow);
    }

    #endregion
}
