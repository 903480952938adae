/*
 * Draws one header item at a given horizontal position. The frame image is chosen by state, with
 * selection taking precedence over hover. If the item has a thumbnail, it is stretched into the
 * frame's content area and nothing else is drawn. Otherwise the trimmed title, or the supplied
 * empty text when the title is blank, is drawn centred on one line in the state's font and colour.
 * Scaled dimensions and skin resources are read afresh on each paint.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendViewInfos;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendPainters
{
    internal static class OneHeaderItemPainter
    {
        public static void Paint(Control owner, Graphics graphics, BackendHeaderItemWrapper info, int startX, string emptyText)
        {
            DimensionInfosScaled dimensionInfosScaled = DimensionInfos.GetScaled(owner);
            // Items share one top offset, the scaled inner padding, so only startX varies between
            // them.
            doPaint(owner, graphics, info, new Point(startX, dimensionInfosScaled.InnerControlPaddingTop), info.State, emptyText);
        }

        private static void doPaint(Control owner, Graphics graphics, BackendHeaderItemWrapper info, Point location, ItemState state, string emptyText)
        {
            var isSelected = state.HasFlag(ItemState.Selected);
            var isHover = state.HasFlag(ItemState.Hover);

            using Image layoutRahmen = isSelected ?
                ImageInfos.LayoutRahmenSelektiert(owner) :
                isHover ?
                    ImageInfos.LayoutRahmenHover(owner) :
                    ImageInfos.LayoutRahmen(owner);
            graphics.DrawImage(layoutRahmen,
                new Rectangle(location, layoutRahmen.Size),
                new Rectangle(0, 0, ImageInfos.LayoutRahmenWidth(owner), ImageInfos.LayoutRahmenHeight(owner)),
                GraphicsUnit.Pixel);

            Image? workArticleThumbnail = info.UnderlyingInfo?.ThumbnailImage;
            if (workArticleThumbnail != null)
            {
                // The thumbnail is stretched to the content area regardless of its own aspect
                // ratio.
                graphics.DrawImage(
                    workArticleThumbnail,
                    new Rectangle(
                        location.X + ImageInfos.LayoutInhaltPadding(owner).Left,
                        location.Y + ImageInfos.LayoutInhaltPadding(owner).Top,
                        ImageInfos.LayoutInhaltSize(owner).Width,
                        ImageInfos.LayoutInhaltSize(owner).Height),
                    new Rectangle(0, 0, workArticleThumbnail.Width, workArticleThumbnail.Height),
                    GraphicsUnit.Pixel);
                // A thumbnail replaces the text entirely.
                return;
            }

            string whatToDisplay = info.UnderlyingInfo?.Title ?? string.Empty;
            whatToDisplay = whatToDisplay.Trim();
            if (string.IsNullOrWhiteSpace(whatToDisplay))
            {
                // The empty text stands in for a missing or blank title; if it too is blank, only
                // the frame is drawn.
                whatToDisplay = emptyText;
            }

            if (string.IsNullOrWhiteSpace(whatToDisplay) == false)
            {
                Font font = isSelected ? ProducerSkinManager.Instance.CurrentSkin.HeaderTopSelectionAppearanceInfos.FontSelected : ProducerSkinManager.Instance.CurrentSkin.HeaderTopSelectionAppearanceInfos.Font;
                // Hover changes only the text colour; the font depends on selection alone.
                Color textColor = isSelected
                    ? (isHover
                        ? ProducerSkinManager.Instance.CurrentSkin.HeaderTopSelectionAppearanceInfos.SelectedHoverTextColor
                        : ProducerSkinManager.Instance.CurrentSkin.HeaderTopSelectionAppearanceInfos.SelectedNormalTextColor)
                    : (isHover
                        ? ProducerSkinManager.Instance.CurrentSkin.HeaderTopSelectionAppearanceInfos.UnselectedHoverTextColor
                        : ProducerSkinManager.Instance.CurrentSkin.HeaderTopSelectionAppearanceInfos.UnselectedNormalTextColor);

                Rectangle textBounds = new(
                    location.X + ImageInfos.LayoutInhaltPadding(owner).Left,
                    location.Y + ImageInfos.LayoutInhaltPadding(owner).Top,
                    ImageInfos.LayoutInhaltSize(owner).Width,
                    ImageInfos.LayoutInhaltSize(owner).Height);
                // The font holder is disposed right after drawing, so its font is used only inside
                // this block.
                using (HighDpiFontFixerHolder dpiAwareFontHolder = HighDpiTools.CreateFontHighDpiFixerHolder(font, graphics, owner))
                {
                    TextRenderer.DrawText(
                        graphics,
                        whatToDisplay,
                        dpiAwareFontHolder.Font,
                        textBounds,
                        textColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.PreserveGraphicsClipping);
                }
            }
        }
    }
}
