/*
 * Draws a single widget tile onto a shared Graphics, switching between bitmap and SVG rendering
 * according to IsSvgImage. Both paths take the tile width from the row-height info's WidthResult
 * and the height from that row for the widget's Index. Both fill and frame the tile when it is
 * selected or hovered, draw the image centred inside a box shrunk by the scaled paddings, and
 * write the caption along the bottom. Only the SVG path uses the ImageCache, where it stores the
 * colourized bitmaps it renders. Graphics interpolation and compositing modes are changed for the
 * image draw and restored afterwards.
 */
using System.Drawing.Drawing2D;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendViewInfos;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;

namespace NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendPainters;

/// <summary>
/// Bitmap/Svg-unabhängiges Paint-Prozedere für genau ein Widget.
/// Die Wahrheit darüber, welche Art von Bild für ein gegebenes Widget verwendet werden muss,
/// ist geschützt in BackendWidgetInfoWrapper.
/// </summary>
internal static class OneWidgetPainter
{
    /// <summary>
    /// Zeichnet genau ein Widget.
    /// </summary>
    /// <param name="owner">Das Control, auf dem gezeichnet wird.</param>
    /// <param name="info">Info über das aktuelle Widget.</param>
    /// <param name="startlocation">Linke obere Ecke des umrandenden Widget-Vierecks</param>
    public static void Paint(Control owner, Graphics graphics,
        BackendWidgetInfoWrapper info,
        Specialized.WidgetSelection.BackendViewInfos.WidgetRowHeightInfo rowHeights,
        Point startlocation, ImageCache imageCache)
    {
        // The wrapper alone decides the content type. The cache is passed on only for SVG, because
        // bitmaps are drawn directly.
        if (info.IsSvgImage())
        {
            doPaintSvgImage(owner, graphics, info, rowHeights, startlocation, imageCache);
        }
        else
        {
            doPaintBitmapImage(owner, graphics, info, rowHeights, startlocation);
        }
    }

    private static void doPaintBitmapImage(Control control,
        Graphics graphics,
        BackendWidgetInfoWrapper info,
        Specialized.WidgetSelection.BackendViewInfos.WidgetRowHeightInfo rowHeights,
        Point location)
    {
        ProducerSkinManagerImpl skinManager = ProducerSkinManager.Instance;
        Specialized.WidgetSelection.BackendDimensions.MyWidgetSelectionAppearanceInfos appearanceColorInfos = skinManager.CurrentSkin.WidgetSelectionAppearanceInfos;
        BackendWidgetInfoWrapper projection = info;
        ItemState state = projection.State;
        bool isSelected = state.HasFlag(ItemState.Selected);
        bool isHover = state.HasFlag(ItemState.Hover);
        // A null rowHeights gives a 0×0 tile, which still reaches the scaling and drawing below.
        int preferredImageBoundingBoxWidth = rowHeights?.WidthResult.WidgetWidth ?? 0;
        int preferredImageBoundingBoxHeight = rowHeights?.GetRowHeight(info.Index)?.Height 
                                              ?? 0;
        Size preferredImageBoundingBoxSize = new(preferredImageBoundingBoxWidth, preferredImageBoundingBoxHeight);
        Rectangle colorRect = new(location, preferredImageBoundingBoxSize);
        // Selected takes priority over hover for both fill and border colours. A plain tile gets
        // neither, leaving the canvas as it is.
        if (isSelected || isHover)
        {
            Brush colorBrush = skinManager.GetUntranslatedBrush(isSelected
                ? appearanceColorInfos.BitmapSelectedBackgroundColor
                : appearanceColorInfos.BitmapHoverBackgroundColor);
            graphics.FillRectangle(colorBrush, colorRect);
            Pen borderPen = skinManager.GetUntranslatedPen(
                isSelected ? appearanceColorInfos.BitmapSelectedBorderColor : appearanceColorInfos.BitmapHoverBorderColor, 1f);
            // Width and height are reduced by 1 because a 1-pixel DrawRectangle covers width+1 by
            // height+1 pixels. Without this, the border would spill one pixel past colorRect.
            graphics.DrawRectangle(borderPen,
                new Rectangle(colorRect.Left, colorRect.Top, colorRect.Width - 1, colorRect.Height - 1));
        }

        Image image = info.GetBitmapImage();
        DimensionInfosScaled dim = DimensionInfos.GetScaled(control);
        // The available image box is the tile minus the inner padding's horizontal sum, the
        // caption band, the top padding and the text gap. For example, if the scaled values equal
        // the constants, a 300×250 tile gives 300−29 by 250−22−12−10, which is 271×206.
        Size maximalImageSizeWithinWidget = new Size(preferredImageBoundingBoxWidth - dim.SvgWidgetInnerPadding.Horizontal, preferredImageBoundingBoxHeight - dim.TextStartOffsetFromBottom - dim.SvgWidgetInnerPadding.Top - dim.DistanceTextToWidgetY);
        Size imageSize = ImageScaler.CalculateNewSize(image.Size, maximalImageSizeWithinWidget);
        // Centred horizontally with integer division and placed below the top padding. For
        // example, a 271-wide image in a 300-wide tile starts 14 pixels in and 12 down.
        Rectangle imageRect = new Rectangle(location.X + (preferredImageBoundingBoxWidth - imageSize.Width) / 2,
            location.Y + dim.BitmapWidgetInnerPadding.Top, imageSize.Width, imageSize.Height);
        // The modes are saved because the Graphics is shared with the rest of the paint pass.
        // Restoring them keeps later drawing from inheriting Bilinear and SourceCopy.
        InterpolationMode originalHighDPIInterpolationMode = graphics.InterpolationMode;
        CompositingMode originalCompositingMode = graphics.CompositingMode;
        graphics.InterpolationMode = InterpolationMode.Bilinear;
        // SourceCopy writes the image pixels, alpha included, over the destination instead of
        // blending them with the fill beneath.
        graphics.CompositingMode = CompositingMode.SourceCopy;
        graphics.DrawImage(image, imageRect, new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
        graphics.InterpolationMode = originalHighDPIInterpolationMode;
        graphics.CompositingMode = originalCompositingMode;
        // Percentage reduction of the drawn width against the source width. For example, 400 drawn
        // at 271 gives (1 − 0.6775) × 100, which truncates to 32.
        int valueInPercent = (int)((1d - ((float)imageRect.Width / image.Width)) * 100d);
        LogCentral.SafeLogInfo($"[One Widget Painter, Bitmap] Widget '{info.UnderlyingInfo?.Text}': Scaling image from {image.Width}x{image.Height}px to {imageRect.Width}x{imageRect.Height}px. Reducing by {valueInPercent}%.");
        Rectangle imageFrameRect = new Rectangle(
            imageRect.Left,
            imageRect.Top, imageRect.Width - 1, imageRect.Height - 1);
        // This thin frame is drawn around the image whatever the state, again shrunk by 1 to stay
        // on the image bounds.
        graphics.DrawRectangle(
            ProducerSkinManager.Instance.GetUntranslatedPen(appearanceColorInfos.BitmapThinBorderAlways, 1f), imageFrameRect);
        // Captions that are null or whitespace are skipped, which also makes the dereference of
        // Text below non-null.
        if (!String.IsNullOrWhiteSpace(info.UnderlyingInfo?.Text))
        {
            // The caption band starts TextStartOffsetFromBottom (22 unscaled) above the tile
            // bottom. Its text is centred on one line and trimmed with an ellipsis when too wide.
            Rectangle textRect = new Rectangle(location.X, 
                location.Y + preferredImageBoundingBoxHeight - dim.TextStartOffsetFromBottom, 
                preferredImageBoundingBoxWidth, 
                preferredImageBoundingBoxHeight - 
                                               dim.TextStartOffsetFromBottom);
            StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap)
            {
                Alignment = StringAlignment.Center,
                Trimming = StringTrimming.EllipsisCharacter,
            };
            Color textColor = isSelected ? appearanceColorInfos.SelectedTextColor : isHover ? appearanceColorInfos.HoverTextColor: appearanceColorInfos.NormalTextColor;
            // The holder is disposed by the using block once the string is drawn.
            using (HighDpiFontFixerHolder fontHolder =
                   HighDpiTools.CreateFontHighDpiFixerHolder(appearanceColorInfos.FontSmall, graphics, control))
            {
                graphics.DrawString(info.UnderlyingInfo.Text,
                    fontHolder.Font,
                    skinManager.GetUntranslatedBrush(textColor), textRect, stringFormat);
            }
        }
    }

    private static void doPaintSvgImage(Control control,
        Graphics graphics,
        BackendWidgetInfoWrapper info,
        Specialized.WidgetSelection.BackendViewInfos.WidgetRowHeightInfo rowHeights,
        Point location, ImageCache imageCache)
    {
        ProducerSkinManagerImpl skinManager = ProducerSkinManager.Instance;
        Specialized.WidgetSelection.BackendDimensions.MyWidgetSelectionAppearanceInfos appearanceColorInfos = skinManager.CurrentSkin.WidgetSelectionAppearanceInfos;
        BackendWidgetInfoWrapper projection = info;
        ItemState state = projection.State;
        bool isSelected = state.HasFlag(ItemState.Selected);
        bool isHover = state.HasFlag(ItemState.Hover);
        int preferredImageBoundingBoxWidth = rowHeights?.WidthResult.WidgetWidth ?? 0;
        int preferredImageBoundingBoxHeight = rowHeights?.GetRowHeight(info.Index)?.Height ?? 0;
        Size preferredImageBoundingBoxSize =
            new(preferredImageBoundingBoxWidth, preferredImageBoundingBoxHeight);
        Rectangle colorRect = new(location, preferredImageBoundingBoxSize);
        if (isSelected || isHover)
        {
            Brush colorBrush = skinManager.GetUntranslatedBrush(isSelected
                ? appearanceColorInfos.SvgSelectedBackgroundColor
                : appearanceColorInfos.SvgHoverBackgroundColor);
            graphics.FillRectangle(colorBrush, colorRect);
            Pen borderPen = skinManager.GetUntranslatedPen(
                isSelected ? appearanceColorInfos.SvgSelectedBorderColor : appearanceColorInfos.SvgHoverBorderColor, 1f);
            graphics.DrawRectangle(borderPen,
                new Rectangle(colorRect.Left, colorRect.Top, colorRect.Width - 1, colorRect.Height - 1));
        }
        // Image tint follows the same priority as the text: selected, then hover, then normal.
        Color imageColor = isSelected 
            ? appearanceColorInfos.SvgSelectedImageColor 
            : isHover
                ? appearanceColorInfos.SvgHoverImageColor
                : appearanceColorInfos.SvgNormalImageColor;
        DimensionInfosScaled dim = DimensionInfos.GetScaled(control);
        Size imageMaxBoundingBoxSize = new Size(
            preferredImageBoundingBoxWidth - dim.SvgWidgetInnerPadding.Horizontal,
            preferredImageBoundingBoxHeight - dim.TextStartOffsetFromBottom -dim.SvgWidgetInnerPadding.Top - dim.DistanceTextToWidgetY);
        // This background matches what lies under the tile in each state: the fill colour when
        // selected or hovered, otherwise the canvas. Because the draw below uses SourceCopy, the
        // bitmap's background pixels replace the screen pixels, and passing the same colour keeps
        // them from showing as a differently coloured box.
        var backgroundColorOfWidgetTranslationDependingOnSelected = isSelected
            ? appearanceColorInfos.SvgSelectedBackgroundColor
            : isHover
                ? appearanceColorInfos.SvgHoverBackgroundColor
                : appearanceColorInfos.CanvasBackgroundColor;

        DevExpress.Utils.Svg.SvgImage svgImage = (DevExpress.Utils.Svg.SvgImage)info.UnderlyingInfo?.SvgImage;
        // The bitmap is produced at the colour, box size and background chosen above, and is
        // reused from the cache when those match.
        Image bitmap = cachedDrawSvgImageToBitmap(info,
            svgImage,
            imageColor,
            imageMaxBoundingBoxSize,
            backgroundColorOfWidgetTranslationDependingOnSelected,
            imageCache);
        // Centred in both directions: horizontally across the tile, vertically within the image
        // box, then shifted down by the top padding. For example, a 150-high bitmap in a 206-high
        // box starts (206−150)/2 + 12 = 40 pixels below the tile top.
        Rectangle imageRect =
            new Rectangle(
                location.X  + (preferredImageBoundingBoxWidth - bitmap.Width)/2, 
                location.Y + (imageMaxBoundingBoxSize.Height - bitmap.Height)/2 + dim.SvgWidgetInnerPadding.Top, 
                bitmap.Width,
                bitmap.Height);
        InterpolationMode originalHighDPIInterpolationMode = graphics.InterpolationMode;
        CompositingMode originalCompositingMode = graphics.CompositingMode;
        graphics.InterpolationMode = InterpolationMode.Bilinear;
        graphics.CompositingMode = CompositingMode.SourceCopy;
        graphics.DrawImage(bitmap, imageRect, new Rectangle(0, 0, bitmap.Width, bitmap.Height), GraphicsUnit.Pixel);
        graphics.InterpolationMode = originalHighDPIInterpolationMode;
        graphics.CompositingMode = originalCompositingMode;
        LogCentral.SafeLogInfo($"[One Widget Painter, SVG] Widget '{info.UnderlyingInfo?.Text}': Scaling image from {svgImage.Width}x{svgImage.Height}px to {imageRect.Width}x{imageRect.Height}px. Reducing by {(int)((1 - (svgImage.Width / bitmap.Width))*100)}%.");
        if (!String.IsNullOrWhiteSpace(info.UnderlyingInfo?.Text))
        {
            // Same caption layout as the bitmap path, so text sits identically for both content
            // types.
            Rectangle textRect = new Rectangle(
                location.X, 
                location.Y + preferredImageBoundingBoxHeight - dim.TextStartOffsetFromBottom, 
                preferredImageBoundingBoxWidth, 
                preferredImageBoundingBoxHeight - dim.TextStartOffsetFromBottom);
            StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap)
            {
                Alignment = StringAlignment.Center,
                Trimming = StringTrimming.EllipsisCharacter 
            };
            Color textColor = isSelected ? appearanceColorInfos.SelectedTextColor : isHover ? appearanceColorInfos.HoverTextColor: appearanceColorInfos.NormalTextColor;
            using (HighDpiFontFixerHolder fontHolder =
                   HighDpiTools.CreateFontHighDpiFixerHolder(appearanceColorInfos.FontSmall, graphics, control))
            {
                graphics.DrawString(info.UnderlyingInfo.Text,
                    fontHolder.Font,
                    skinManager.GetUntranslatedBrush(textColor), textRect, stringFormat);
            }
        }
    }

    /// <summary>
    /// Renders the SVG to a bitmap through ImageColorizingHelper, or returns an earlier result for
    /// the same inputs. With a null cache it renders on every call and stores nothing.
    /// </summary>
    private static Image cachedDrawSvgImageToBitmap(
        BackendWidgetInfoWrapper info,
        DevExpress.Utils.Svg.SvgImage svgImage, 
        Color svgColor, 
        Size imageMaxBoundingBoxSize, 
        Color imageBackgroundColor, 
        ImageCache imageCache)
    {
        // The key combines the widget index, both colours as ARGB and the box size, so a state or
        // size change produces a separate entry. For example, index 3, a black tint, a 271×206 box
        // and a white background give "3--16777216-271-206--1".
        string key = $"{info.Index}-{svgColor.ToArgb()}-{imageMaxBoundingBoxSize.Width}-{imageMaxBoundingBoxSize.Height}-{imageBackgroundColor.ToArgb()}";
        Image cachedImage = imageCache?.Get(key);
        if (cachedImage is not null)
            return cachedImage;

        Image result = ImageColorizingHelper.ColorizeImageBoundingBox(svgImage, svgColor, imageMaxBoundingBoxSize, imageBackgroundColor, true);
        // The result is stored under the key and also returned, so the caller draws the same
        // instance the cache holds.
        imageCache?.Put(key, result);
        return result;
    }
}
