/*
 * Holds the fixed layout measurements of the widget selection in one place and hands them out
 * converted for a given control. The integer constants need no setup, while the breakpoint list
 * and the two paddings are built once by the static constructor. GetScaled passes each value
 * through HighDpiFormCalculationHelper.CalculateDpiAwareSize with the control and returns a fresh
 * DimensionInfosScaled. The painter in this document reads only that scaled object, so adding a
 * measurement means a constant here, a property on DimensionInfosScaled and an assignment in
 * GetScaled.
 */
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendDimensions;

internal static class DimensionInfos
{
    private const int SmallWidgetWidth = 200;
    private const int MediumWidgetWidth = 300;
    private const int LargeWidgetWidth = 400;
    private const int MaxWidgetWidth = 900;
    private const int TextInflateX = 16;
    private const int TextInflateY = 16;
    /// <summary>
    /// Ordered by ascending MaxClientWidth (600, 750, 900), each entry pairing a client-width limit
    /// with a widget width. It is filled in the static constructor rather than inline because it is
    /// built from the width constants.
    /// </summary>
    private static readonly List<MediaBreakPoint> MediaBreakPoints;

    private const int DistanceLeftToWidget = 32;
    private const int DistanceRightToWidget = 32;
    private const int DistanceBetweenWidgetsX = 32;
    private const int DistanceBetweenWidgetsY = 32;
    private const int DistanceTextToWidgetY = 10;
    private const int TextStartOffsetFromBottom = 22;
    /// <summary>
    /// Both paddings come out as left 17, top 12, right 12, bottom 12. The top is
    /// DistanceTextToWidgetY plus 2, and Horizontal sums to 29.
    /// </summary>
    private static readonly Padding SvgWidgetInnerPadding;
    private static readonly Padding BitmapWidgetInnerPadding;

    /// <summary>
    /// Reuses DistanceLeftToWidget, so it is 32 and follows any change to that constant.
    /// </summary>
    private const int EmptyTextOffsetY = DistanceLeftToWidget;

    private const int SearchBoxControlOffsetX = 32;
    private const int SearchBoxControlOffsetY = 32;
    private const int SearchBoxControlWidth = 150;
    private const int SpinnerTextBoxDistance = 8;
    private const int SearchTextBoxHeight = 30;
    private const int SearchBoxControlHeight = 94;
    /// <summary>
    /// Derived rather than stored: the top scroll offset equals the search box height (94), and the
    /// bottom one equals DistanceLeftToWidget (32). Editing either source constant moves these
    /// offsets with it.
    /// </summary>
    private static int ScrollOffsetTop => SearchBoxControlHeight;
    private static int ScrollOffsetBottom => DistanceLeftToWidget;
    static DimensionInfos()
    {
        // The last breakpoint's limit is MaxWidgetWidth (900), not a separate literal. Changing
        // MaxWidgetWidth therefore also shifts where the large widget width stops applying.
        MediaBreakPoints =
        [
            new MediaBreakPoint
            {
                MaxClientWidth = 600,
                WidgetWidth = SmallWidgetWidth
            },
            new MediaBreakPoint
            {
                MaxClientWidth = 750,
                WidgetWidth = MediumWidgetWidth
            },
            new MediaBreakPoint
            {
                MaxClientWidth = MaxWidgetWidth,
                WidgetWidth = LargeWidgetWidth
            }
        ];
        // DistanceTextToWidgetY is a compile-time constant, so it can be used here.
        SvgWidgetInnerPadding = new Padding(17, DistanceTextToWidgetY+2, 12, 12);
        BitmapWidgetInnerPadding = new Padding(17, DistanceTextToWidgetY+2, 12, 12);
    }

    /// <summary>
    /// Builds a new object on every call, so nothing is cached between calls. Each call converts
    /// all values again for the control passed in.
    /// </summary>
    public static DimensionInfosScaled GetScaled(Control control)
    {
        // The breakpoint list is projected into new MediaBreakPoint objects rather than passed
        // through. Handing out the static list would let a caller's scaled values, or edits to the
        // list, leak into the shared unscaled breakpoints.
        return new DimensionInfosScaled
        {
            ScrollOffsetTop = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ScrollOffsetTop),
            ScrollOffsetBottom = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ScrollOffsetBottom),
            SmallWidgetWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, SmallWidgetWidth),
            MediumWidgetWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, MediumWidgetWidth),
            LargeWidgetWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, LargeWidgetWidth),
            MaxWidgetWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, MaxWidgetWidth),
            TextInflateX = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, TextInflateX),
            TextInflateY = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, TextInflateY),
            MediaBreakPoints = MediaBreakPoints
                .Select(x => new MediaBreakPoint
                {
                    MaxClientWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, x.MaxClientWidth),
                    WidgetWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, x.WidgetWidth)
                })
                .ToList(),
            DistanceLeftToWidget = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, DistanceLeftToWidget),
            DistanceRightToWidget = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, DistanceRightToWidget),
            DistanceBetweenWidgetsX =
                HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, DistanceBetweenWidgetsX),
            DistanceBetweenWidgetsY =
                HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, DistanceBetweenWidgetsY),
            DistanceTextToWidgetY = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, DistanceTextToWidgetY),
            TextStartOffsetFromBottom =
                HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, TextStartOffsetFromBottom),
            SvgWidgetInnerPadding = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, SvgWidgetInnerPadding),
            BitmapWidgetInnerPadding = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, BitmapWidgetInnerPadding),
            EmptyTextOffsetY = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, EmptyTextOffsetY),
            SearchBoxControlOffsetX =
                HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, SearchBoxControlOffsetX),
            SearchBoxControlOffsetY =
                HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, SearchBoxControlOffsetY),
            SearchBoxControlWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, SearchBoxControlWidth),
            SpinnerTextBoxDistance =
                HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, SpinnerTextBoxDistance),
            SearchTextBoxHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, SearchTextBoxHeight),
            SearchBoxControlHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, SearchBoxControlHeight)
        };
    }
}

/// <summary>
/// Scaled snapshot produced by DimensionInfos.GetScaled. The properties are init-only, so their
/// values are fixed once GetScaled has set them.
/// </summary>
internal sealed class DimensionInfosScaled
{
    public int ScrollOffsetTop { get; init; }
    public int ScrollOffsetBottom { get; init; }

    public int SmallWidgetWidth { get; init; }
    public int MediumWidgetWidth { get; init; }
    public int LargeWidgetWidth { get; init; }
    public int MaxWidgetWidth { get; init; }
    public int TextInflateX { get; init; }
    public int TextInflateY { get; init; }
    public List<MediaBreakPoint> MediaBreakPoints { get; init; }

    public int DistanceLeftToWidget { get; init; }
    public int DistanceRightToWidget { get; init; }
    public int DistanceBetweenWidgetsX { get; init; }
    public int DistanceBetweenWidgetsY { get; init; }
    public int DistanceTextToWidgetY { get; init; }
    public int TextStartOffsetFromBottom { get; init; }
    public Padding SvgWidgetInnerPadding { get; init; }
    public Padding BitmapWidgetInnerPadding { get; init; }

    public int EmptyTextOffsetY { get; init; }

    public int SearchBoxControlOffsetX { get; init; }
    public int SearchBoxControlOffsetY { get; init; }
    public int SearchBoxControlWidth { get; init; }
    public int SpinnerTextBoxDistance { get; init; }
    public int SearchTextBoxHeight { get; init; }
    public int SearchBoxControlHeight { get; init; }
}

/// <summary>
/// One breakpoint: a client width limit and the widget width belonging to it, scaled together in
/// GetScaled.
/// </summary>
internal sealed class MediaBreakPoint
{
    public int MaxClientWidth { get; init; }
    public int WidgetWidth { get; init; }
}
