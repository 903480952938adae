/*
 * Draws one header item. Paint places it at the caller's X and the scaled top padding. The private
 * routine then picks a frame image from the selected and hover flags, draws it, and writes the
 * title centered in the frame's content area using the current skin's font and text color.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendViewInfos;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.Configuration;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendPainters;

internal static class OneHeaderItemPainter
{
    public static void Paint(Control owner, Graphics graphics, BackendTabItemWrapper info, int startX, string emptyText)
    {
        var dimensionInfosScaled = DimensionInfos.GetScaled(owner);
        var loca = new Point(startX, dimensionInfosScaled.InnerControlPaddingTop);

        doPaint(owner, graphics, info, loca, info.State, emptyText);
    }

    private static void doPaint(Control owner,
        Graphics graphics, BackendTabItemWrapper info,
        Point location, ItemState state, string emptyText)
    {
        var selected          = state.HasFlag(ItemState.Selected);
        var hover             = state.HasFlag(ItemState.Hover);
        // The chosen image is disposed right after drawing, so each ImageInfos frame getter must
        // hand out an image this method may dispose.
        using var image = selected
            ? hover ? ImageInfos.LayoutRahmenSelektiertHover(owner) : ImageInfos.LayoutRahmenSelektiert(owner)
            : hover
                ? ImageInfos.LayoutRahmenHover(owner)
                : ImageInfos.LayoutRahmen(owner);
        // The destination uses the image's own size, while the source is limited to the scaled
        // frame width and height.
        graphics.DrawImage(image, new Rectangle(location, image.Size),
            new Rectangle(0, 0, ImageInfos.LayoutRahmenWidth(owner), ImageInfos.LayoutRahmenHeight(owner)),
            GraphicsUnit.Pixel);
        // A missing item info or title becomes empty text. After trimming, a blank title falls
        // back to emptyText, and if that is blank too, no text is drawn.
        var title = info.UnderlyingInfo?.Title ?? string.Empty;
        title = title.Trim();
        if (string.IsNullOrWhiteSpace(title))
        {
            title = emptyText;
        }

        if (!string.IsNullOrWhiteSpace(title))
        {
            var appearanceInfo = ProducerSkinManager.Instance.CurrentSkin.TopSelectionAppearanceInfos;
            var font = selected
                ? appearanceInfo.FontSelected
                : appearanceInfo.Font;
            var color = selected
                ? hover ? appearanceInfo.SelectedHoverTextColor : appearanceInfo.SelectedNormalTextColor
                : hover
                    ? appearanceInfo.UnselectedHoverTextColor
                    : appearanceInfo.UnselectedNormalTextColor;
            // The text box starts at the frame location shifted by the content padding and has the
            // content size, so centering happens within the content area rather than the whole
            // frame.
            var rect = new Rectangle(location.X + ImageInfos.LayoutInhaltPadding(owner).Left,
                location.Y + ImageInfos.LayoutInhaltPadding(owner).Top,
                ImageInfos.LayoutInhaltSize(owner).Width, ImageInfos.LayoutInhaltSize(owner).Height);

            // font should reflect dpi scaling
            using (HighDpiFontFixerHolder fontFixerHolder = HighDpiTools.CreateFontHighDpiFixerHolder(font, graphics, owner))
            {
                // Text stays on one line, centered both ways, ends in an ellipsis when too wide,
                // and keeps the current clip.
                TextRenderer.DrawText(graphics, title,fontFixerHolder.Font, rect, color,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter |
                    TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis |
                    TextFormatFlags.PreserveGraphicsClipping);
            }
        }
    }
}
