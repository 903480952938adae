/*
 * Draws one layout block at a given horizontal offset. The label comes first, and below it the
 * scaled preview, the frame and up to two overlays are drawn in that order, so each later piece
 * covers the earlier ones. The Selected and Hover flags of the item's state choose the text
 * colour, the font and one of four frame images from the current skin and ImageInfosScaled. All
 * offsets come from DimensionInfosScaled and ImageInfosScaled, the same values
 * OneCombinedItemViewInfo and OneLayoutViewInfo use for hit testing and draw rectangles.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendPainters;

internal static class OneLayoutPainter
{
    /// <summary>
    /// The block's top edge is InnerControlPaddingTop. A null wrapper paints with state None and
    /// draws only the normal frame.
    /// </summary>
    public static void Paint(
        DimensionInfosScaled dimensionInfosScaled,
        ImageInfosScaled imageInfosScaled,
        Graphics graphics,
        BackendLayoutWrapper? info,
        int startX,
        Control control)
    {
        doPaint(
            dimensionInfosScaled,
            imageInfosScaled,
            graphics,
            info,
            new Point(startX, dimensionInfosScaled.InnerControlPaddingTop),
            info?.State ?? ItemState.None,
            control);
    }

    private static void doPaint(
        DimensionInfosScaled dimensionInfosScaled,
        ImageInfosScaled imageInfosScaled,
        Graphics graphics,
        BackendLayoutWrapper? info,
        Point location,
        ItemState state,
        Control control)
    {
        // HasFlag lets Selected and Hover be set together; the frame choice uses both flags.
        var selected = state.HasFlag(ItemState.Selected);
        var hover = state.HasFlag(ItemState.Hover);

        var appearanceInfos = ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos;

        // 1. text label
        if (!string.IsNullOrWhiteSpace(info?.UnderlyingInfo?.Text))
        {
            // The text box spans the frame width and the whole label band; the label is skipped
            // when the text is null, empty or whitespace.
            var textBounds = new Rectangle(
                location.X,
                location.Y,
                imageInfosScaled.LayoutRahmenWidth,
                dimensionInfosScaled.FontHeight + dimensionInfosScaled.DistanceTextToLayoutY);

            // NoWrap with ellipsis trimming keeps a long name on one centered line.
            var drawFormat = new StringFormat(StringFormatFlags.NoWrap)
            {
                Alignment = StringAlignment.Center,
                Trimming = StringTrimming.EllipsisCharacter,
            };

            // Selected takes precedence over hover for the text colour.
            var textColor = selected
                ? appearanceInfos.LayoutTextColorSelected
                : hover
                    ? appearanceInfos.LayoutTextColorHover
                    : appearanceInfos.LayoutTextColorNormal;

            var textBrush = ProducerSkinManager.Instance.GetUntranslatedBrush(textColor);

            var font = selected
                ? appearanceInfos.LayoutNameSelectedFont
                : appearanceInfos.LayoutNameNormalFont;

            // The holder lives until the end of this if block, so it covers the DrawString call
            // below.
            using var _ = HighDpiTools.CreateFontHighDpiFixerHolder(font, graphics, control);

            graphics.DrawString(
                info!.UnderlyingInfo?.Text!,
                font,
                textBrush,
                textBounds,
                drawFormat);
        }

        // Runs whether or not a label was drawn, so every frame starts at the same height; with a
        // top padding of 0, a font height of 15 and a gap of 3, the frame starts at y = 18.
        location.Y += dimensionInfosScaled.FontHeight + dimensionInfosScaled.DistanceTextToLayoutY;

        // LayoutImage takes precedence, and NoVariantsImage is used only when it is null.
        var image = info?.UnderlyingInfo?.LayoutImage ?? info?.UnderlyingInfo?.NoVariantsImage;
        if (image is not null)
        {
            // The scaled copy is disposed after drawing; when the scaler returns null, no preview
            // is drawn.
            using var scaledImage = LocalProducerImageScaler.ScaleAndCropImageBoundingBox(
                (Bitmap)image,
                imageInfosScaled.LayoutInhaltSize.Width,
                imageInfosScaled.LayoutInhaltSize.Height,
                true,
                false,
                false);

            if (scaledImage is not null)
            {
                // The preview is placed inside the frame, offset by the content padding, and drawn
                // at the LayoutInhaltSize.
                graphics.DrawImage(
                    scaledImage,
                    new Rectangle(
                        location.X + imageInfosScaled.LayoutInhaltPadding.Left,
                        location.Y + imageInfosScaled.LayoutInhaltPadding.Top,
                        imageInfosScaled.LayoutInhaltSize.Width,
                        imageInfosScaled.LayoutInhaltSize.Height),
                    0,
                    0,
                    scaledImage.Width,
                    scaledImage.Height,
                    GraphicsUnit.Pixel);
            }
        }

        // Chooses among four frames: selected with hover, selected, hover only, or normal.
        var cachedImageFrame = selected
            ? hover
                ? imageInfosScaled.LayoutRahmenSelektiertHover
                : imageInfosScaled.LayoutRahmenSelektiert
            : hover
                ? imageInfosScaled.LayoutRahmenHover
                : imageInfosScaled.LayoutRahmen;

        // Drawn after the preview, so the frame's border lies on top of the preview's edges.
        graphics.DrawImage(
            cachedImageFrame,
            new Rectangle(location, cachedImageFrame.Size),
            new Rectangle(0, 0, imageInfosScaled.LayoutRahmenWidth, imageInfosScaled.LayoutRahmenHeight),
            GraphicsUnit.Pixel);

        var overlayImage = info?.UnderlyingInfo?.OverlayImage;
        if (overlayImage is not null)
        {
            // Right-aligns the first overlay in the content area at its own size; with a content
            // width of 100 and an overlay 24 wide, it starts 76 pixels right of the content's left
            // edge.
            var x = imageInfosScaled.LayoutInhaltSize.Width - overlayImage.Width;

            graphics.DrawImage(
                overlayImage,
                new Rectangle(
                    x + location.X + imageInfosScaled.LayoutInhaltPadding.Left,
                    location.Y + imageInfosScaled.LayoutInhaltPadding.Top,
                    overlayImage.Width,
                    overlayImage.Height),
                new Rectangle(0, 0, overlayImage.Width, overlayImage.Height),
                GraphicsUnit.Pixel);
        }

        overlayImage = info?.UnderlyingInfo?.OverlayImage2;
        if (overlayImage is not null)
        {
            // The second overlay is stretched over the whole content area and drawn last, so it
            // lies above everything else.
            graphics.DrawImage(
                overlayImage,
                new Rectangle(
                    location.X + imageInfosScaled.LayoutInhaltPadding.Left,
                    location.Y + imageInfosScaled.LayoutInhaltPadding.Top,
                    imageInfosScaled.LayoutInhaltSize.Width,
                    imageInfosScaled.LayoutInhaltSize.Height),
                new Rectangle(0, 0, overlayImage.Width, overlayImage.Height),
                GraphicsUnit.Pixel);
        }
    }
}
