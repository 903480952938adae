/*
 * Computes the responsive grid layout of the widget list and hit-tests against it.
 * ResponsiveCalculationEngine picks a widget width and a widget count per row from the client
 * width and the scaled dimensions. It then measures each widget's image, so each row gets the
 * height of its tallest image plus text and padding. BaseWidgetInfoViewInfo builds each widget's
 * rectangle from the resulting WidgetRowHeightInfo, and HitTest walks those rectangles to find the
 * widget under a point.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendBase;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendViewInfos;

[DebuggerDisplay("Height = {Height}")]
internal sealed class WidgetRowHeight
{
    public int Height { get; init; }
}

internal sealed class WidgetRowHeightInfo
{
    public OneRowWidthResult WidthResult { get; init; } = default!;
    public WidgetRowHeight[] RowHeights { get; init; } = default!;
}

internal static class WidgetRowHeightInfoExtensions
{
    /// <summary>
    /// A widget's row is its index divided by the widgets per row; for example, index 7 with 3 per
    /// row is row 2. An index past the last row gives null.
    /// </summary>
    public static WidgetRowHeight? GetRowHeight(this WidgetRowHeightInfo rhi, int widgetIndex)
    {
        if (rhi?.RowHeights?.Length <= 0) return null;
        var rowIndex = rhi?.WidthResult?.NumberOfWidgetsInX == null
                           ? default(int?)
                           : widgetIndex / rhi.WidthResult.NumberOfWidgetsInX;
        return rowIndex >= rhi?.RowHeights?.Length ? null : rhi?.RowHeights?[rowIndex.GetValueOrDefault()];
    }
}

internal sealed class ResponsiveCalculationEngine
{
    private readonly System.Windows.Forms.Control _control;
    [AllowNull, MaybeNull]
    private DimensionInfosScaled _dimensionInfosScaled;
    /// <summary>
    /// The scaled dimensions are fetched from the control on first use and then reused for the
    /// lifetime of this engine.
    /// </summary>
    private DimensionInfosScaled dimensionInfosScaled
    {
        get
        {
            _dimensionInfosScaled ??= DimensionInfos.GetScaled(_control);
            return _dimensionInfosScaled;
        }
    }

    public ResponsiveCalculationEngine(System.Windows.Forms.Control control)
    {
        this._control = control;
    }

    /// <summary>
    /// Fits as many widgets as the available width allows, at least one, then widens them to share
    /// the leftover space. Example: client width 800 with left and right distances of 20 leaves
    /// 760. With widget width 200 and gap 10, the loop fits 200, 410 and 620, then stops at 830,
    /// giving three per row. The stretched width (760 - 2*10) / 3 = 246 is used only if it does not
    /// exceed MaxWidgetWidth. A non-positive width returns null.
    /// </summary>
    private OneRowWidthResult? calculateOneWidgetWidth(int clientWidth)
    {
        if (clientWidth <= 0) return null;

        // this is the width available in the client area
        var availableClientWidth = clientWidth - (dimensionInfosScaled.DistanceLeftToWidget + dimensionInfosScaled.DistanceRightToWidget);
        // Takes the last breakpoint, in list order, whose MaxClientWidth is at most the client
        // width; if none qualifies, the first one is used.
        var mediaBreakPoint =
            dimensionInfosScaled.MediaBreakPoints.LastOrDefault(t => t.MaxClientWidth <= clientWidth) ??
            dimensionInfosScaled.MediaBreakPoints.First();

        // this is the pure optimal width of a widget element
        var widgetWidth = mediaBreakPoint.WidgetWidth;

        // we have now to determine the location of the elements and the ptimal amount of elements to show in one row

        var numberOfWidgetsInX = 0;
        var minWidgetX = 0;
        while (minWidgetX <= availableClientWidth)
        {
            // The gap is added only before the second and later widgets in a row.
            if (numberOfWidgetsInX > 0)
            {
                minWidgetX += dimensionInfosScaled.DistanceBetweenWidgetsX;
            }

            if (minWidgetX > availableClientWidth) break;

            minWidgetX += widgetWidth;
            if (minWidgetX > availableClientWidth) break;

            numberOfWidgetsInX++;
        }

        // we have to take care that at least one widget will be shown in any case, so
        if (numberOfWidgetsInX <= 0)
        {
            numberOfWidgetsInX = 1;
        }

        // this is now our number of widgets available in one row, perhaps the widget width is too small
        var newWidgetWidth = (availableClientWidth - ((numberOfWidgetsInX - 1) * dimensionInfosScaled.DistanceBetweenWidgetsX))
                              / numberOfWidgetsInX;              // this is the based on the distance between

        if (newWidgetWidth <= dimensionInfosScaled.MaxWidgetWidth)
        {
            // now use the newly calculated size, we have one more space available
            widgetWidth = newWidgetWidth;
        }
        else
        {
            // too big, keep it, and leave perhaps some space blank not used for this
        }

        return new OneRowWidthResult
                   {
                       WidgetWidth = widgetWidth,
                       NumberOfWidgetsInX = numberOfWidgetsInX,
                       DistanceBetweenWidgetsX = dimensionInfosScaled.DistanceBetweenWidgetsX,
                       DistanceLeftToWidget = dimensionInfosScaled.DistanceLeftToWidget,
                   };
    }

    /// <summary>
    /// Groups widgets into rows of NumberOfWidgetsInX in list order. A row closes when its count is
    /// reached, and any trailing partial row is added after the loop. Row height is the tallest
    /// image plus font height, text distance, and the vertical SVG or bitmap padding chosen by the
    /// row's last widget. With a null width result the count comparison is never true, so every
    /// widget lands in the trailing row.
    /// </summary>
    public WidgetRowHeightInfo CalcRowHeights(int clientWidth, IList<BackendWidgetInfoWrapper> infos)
    {
        var result = calculateOneWidgetWidth(clientWidth);
        var rowHeights = new List<WidgetRowHeight>();
        var maxImageHeight = 0;
        var count = 0;
        foreach (var info in infos)
        {
            maxImageHeight = Math.Max(getImageHeight(info, result), maxImageHeight);
            count++;
            if (count >= result?.NumberOfWidgetsInX)
            {
                rowHeights.Add(
                    new WidgetRowHeight
                        {
                            Height = maxImageHeight +
                                     ProducerSkinManager.Instance.CurrentSkin.WidgetSelectionAppearanceInfos.FontHeight +
                                     dimensionInfosScaled.DistanceTextToWidgetY
                                     + (info.IsSvgImage()
                                        ? dimensionInfosScaled.SvgWidgetInnerPadding
                                        : dimensionInfosScaled.BitmapWidgetInnerPadding).Vertical,
                        });
                maxImageHeight = 0;
                count = 0;
            }
        }

        // The trailing row is added only when its image height is positive. infos.Last() is
        // reached only after at least one item has been counted.
        if (maxImageHeight > 0)
        {
            rowHeights.Add(
                    new WidgetRowHeight
                    {
                        Height = maxImageHeight +
                                     ProducerSkinManager.Instance.CurrentSkin.WidgetSelectionAppearanceInfos.FontHeight +
                                     dimensionInfosScaled.DistanceTextToWidgetY
                                     + (infos
                                             .Last()
                                             .IsSvgImage()
                                        ? dimensionInfosScaled.SvgWidgetInnerPadding
                                        : dimensionInfosScaled.BitmapWidgetInnerPadding).Vertical,
                    });
        }

        return new WidgetRowHeightInfo { RowHeights = rowHeights.ToArray(), WidthResult = result };
    }

    /// <summary>
    /// An image wider than the widget is scaled down to fit the widget width minus horizontal
    /// padding, keeping its aspect ratio. Example: a 400x300 image in a 246-wide widget with 46
    /// padding gives ratio 2 and height 150. A null width result makes the comparison false, so the
    /// natural height is used.
    /// </summary>
    private int getImageHeight(BackendWidgetInfoWrapper info, OneRowWidthResult? widthInfo)
    {
        var imageSize = getImageDimensions(info);

        int imageHeight;
        if (imageSize.Width > widthInfo?.WidgetWidth)
        {
            var paddingHorizontal = (info.IsSvgImage()
                                         ? dimensionInfosScaled.SvgWidgetInnerPadding
                                         : dimensionInfosScaled.BitmapWidgetInnerPadding).Horizontal;

            // reduce the size
            var ratio = ((double)imageSize.Width) / ((widthInfo.WidgetWidth - paddingHorizontal));
            imageHeight = (int)(imageSize.Height / ratio);
        }
        else
        {
            imageHeight = imageSize.Height;
        }

        return imageHeight;
    }

    private System.Drawing.Size getImageDimensions(BackendWidgetInfoWrapper info)
    {
        // SVG widgets use the stored SvgImageSize when it is set; otherwise they use the
        // DevExpress SvgImage's own width and height, truncated to int. Other widgets use the
        // bitmap size.
        if (info.IsSvgImage())
        {
            var nonNullSize = info.UnderlyingInfo?.SvgImageSize;
            if (nonNullSize != null)
            {
                return nonNullSize.Value;
            }
            else
            {
                var svgImage = (DevExpress.Utils.Svg.SvgImage)info.UnderlyingInfo!.SvgImage!;
                return new System.Drawing.Size((int)svgImage.Width, (int)svgImage.Height);
            }
        }
        else
        {
            return info.GetBitmapImage().Size;
        }
    }
}

internal sealed class HitTestResult
{
    public BackendWidgetInfoWrapper? Widget { get; set; }
}

internal static class HitTestResultExtensions
{
    public static bool IsOnWidget(this HitTestResult one) => one?.Widget != null;
}

internal static class BaseWidgetInfoViewInfo
{
    /// <summary>
    /// Returns the first widget, in enumeration order, whose drawn rectangle contains the point.
    /// Widget stays null on a miss or when infos is null, and the outcome is logged either way.
    /// </summary>
    public static HitTestResult HitTest(System.Windows.Forms.Control owner, WidgetRowHeightInfo rowsInfo, System.Drawing.Point location, IEnumerable<BackendWidgetInfoWrapper>? infos)
    {
        var result = new HitTestResult();
        if (infos != null)
        {
            foreach (var info in infos)
            {
                var pos = CalcDrawRectangle(owner, rowsInfo, info);
                if (pos.Contains(location) && pos.Contains(location))
                {
                    result.Widget = info;
                    break;
                }
            }
        }

#pragma warning disable CA1416
        Zeta.VoyagerLibrary.Core.Logging.LogCentral.SafeLogInfo(result.Widget == null ? "[NO HIT]" : "[HIT]");
#pragma warning restore CA1416
        return result;
    }

    /// <summary>
    /// The position comes from HitTestHelper.GetCombinedItemStartPos, the width is the one shared
    /// by all widgets, and the height is that of the widget's row. Without a row the height is 0,
    /// giving a rectangle that contains no point.
    /// </summary>
    public static System.Drawing.Rectangle CalcDrawRectangle(System.Windows.Forms.Control owner, WidgetRowHeightInfo rowsInfo, BackendWidgetInfoWrapper widget)
    {
        if (widget == null || rowsInfo == null)
        {
            return System.Drawing.Rectangle.Empty;
        }

        var pos = HitTestHelper.GetCombinedItemStartPos(owner, rowsInfo, widget.Index);
        var width = rowsInfo.WidthResult.WidgetWidth;
        var height = rowsInfo.GetRowHeight(widget.Index)?.Height ?? default;

        var size = new System.Drawing.Size(width, height);
        return new System.Drawing.Rectangle(pos, size);
    }
}

internal sealed class OneRowWidthResult
{
    public int WidgetWidth { get; init; }

    public int NumberOfWidgetsInX { get; init; }

    public int DistanceBetweenWidgetsX { get; init; }

    public int DistanceLeftToWidget { get; init; }
}
