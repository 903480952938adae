/*
 * Holds the tag selection's layout measurements at 100 percent scale as private constants and
 * turns them, on request, into a TagSelectionDimensionsScaled for a given control. ScaleForDpi
 * passes each base value through HighDpiFormCalculationHelper.CalculateDpiAwareSize with that
 * control and returns a new object on each call. BackendNodeHelper.RefillCache calls it at the
 * start of every refill, so node rectangles are always computed from values taken for the owner at
 * that moment and never from a stored copy.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.BackendDimensions;

/// <summary>
/// All dimensions for Dpi=1.0!
/// </summary>
internal static class TagSelectionDimensions
{
  /// <summary>
  /// Nothing is cached here, so calling this again after the owner's DPI has changed yields values
  /// for the new setting.
  /// </summary>
  public static TagSelectionDimensionsScaled ScaleForDpi(Control control)
  {
    // Each scaled property is filled from the base value of the same name; because the target
    // properties are init-only, a property left out of this initializer stays zero for the life of
    // the object.
    return new TagSelectionDimensionsScaled
    {
      ArrowImageSize = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ArrowImageSize),
      InfoImageSize = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, InfoImageSize),

      TextStartOffsetX = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, TextStartOffsetX),
      TextStartOffsetY = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, TextStartOffsetY),
      MarginRight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, MarginRight),
      ArrowToTextOffsetX = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ArrowToTextOffsetX),
      ArrowToTextOffsetY = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ArrowToTextOffsetY),
      InfoIconRightOffsetX = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, InfoIconRightOffsetX),
      InfoIconOffsetY = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, InfoIconOffsetY),
      FilterTextBoxOffsetLeft = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, FilterTextBoxOffsetLeft),
      FilterTextBoxOffsetRight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, FilterTextBoxOffsetRight),
      FilterTextBoxMarginTop = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, FilterTextBoxMarginTop),
      FilterTextBoxMarginBottom = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, FilterTextBoxMarginBottom),
      DistanceYBetweenRootNodes = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, DistanceYBetweenRootNodes),
      DistanceYBetweenMainTags = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, DistanceYBetweenMainTags),
      DistanceYAfterLastMainTag = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, DistanceYAfterLastMainTag),
      DistanceYBetweenMainAndFirstChildTag = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, DistanceYBetweenMainAndFirstChildTag),
      DistanceYBetweenChildTags = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, DistanceYBetweenChildTags),
      DistanceYBetweenLastChildAndNextMainTag = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, DistanceYBetweenLastChildAndNextMainTag),
      DistanceYAfterLastChildTag = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, DistanceYAfterLastChildTag),
      ChildTagAdditionalXOffset = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ChildTagAdditionalXOffset),
      ImportTextAdditionalXOffset = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ImportTextAdditionalXOffset),
      VerticalSeparatorDistanceYBefore = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, VerticalSeparatorDistanceYBefore),
      VerticalSeparatorDistanceYAfter = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, VerticalSeparatorDistanceYAfter),
      VerticalSeparatorDistanceXRight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, VerticalSeparatorDistanceXRight),

      OneItemHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, OneItemHeight),
      SelectionRectHeightMain = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, SelectionRectHeightMain),
      SelectionRectHeightChild = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, SelectionRectHeightChild),
      IndentPerLevelInX = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, IndentPerLevelInX),
      SelectionIndicatorWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, SelectionIndicatorWidth),

      NormalNodeSelectionOffsetY = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, NormalNodeSelectionOffsetY),
      FilterTextBoxSelectionOffsetY = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, FilterTextBoxSelectionOffsetY),
      SelectionYMinimumAddSize = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, SelectionYMinimumAddSize)
    };
  }

  /*
   * Default Dpi 100% sizes.
   */

  private static readonly Size ArrowImageSize = new(12, 12); // from BlazorUI

  /// <summary>
  /// Size of the info icon, which the layout places 5 pixels below the top of the text rectangle.
  /// </summary>
  private static readonly Size InfoImageSize = new(16, 16);

  /// <summary>
  /// Text starts 20 pixels from the left client edge, and RefillCache places the first root row at
  /// y = 26.
  /// </summary>
  private const int TextStartOffsetX = 20;
  private const int TextStartOffsetY = 26;

  /// <summary>
  /// A row is clientWidth - startX - 23 wide; for example, an unindented row in a 300-pixel control
  /// is 300 - 7 - 23 = 270.
  /// </summary>
  private const int MarginRight = 23;

  /// <summary>
  /// This is negative so that the row box begins left of the text: startX = 20 + (-13) = 7 at
  /// indent 0, the text rectangle moves back by 13 to x = 20, and the 12x12 arrow sits at x = 7, 7
  /// pixels below the row top.
  /// </summary>
  private const int ArrowToTextOffsetX = -13;
  private const int ArrowToTextOffsetY = 7;

  /// <summary>
  /// Subtracting this negative value moves the icon right: its x is row width - 16 + 23, so a
  /// 270-wide row gives 277.
  /// </summary>
  private const int InfoIconRightOffsetX = -23;
  private const int InfoIconOffsetY = 5;

  /// <summary>
  /// In filter box rows (nodes with an AssociatedControl), the text rectangle starts 3 pixels right
  /// of the normal text start and is narrowed by the left and right offsets together.
  /// </summary>
  private const int FilterTextBoxOffsetLeft = 3;
  private const int FilterTextBoxOffsetRight = 0;
  /// <summary>
  /// The top margin is added to y before a filter box row and the bottom margin to its height after
  /// it, so that row takes 9 + control height + 12.
  /// </summary>
  private const int FilterTextBoxMarginTop = 9;
  private const int FilterTextBoxMarginBottom = 12;

  /// <summary>
  /// This gap is added after each root's whole subtree in RefillCache.
  /// </summary>
  private const int DistanceYBetweenRootNodes = 8;

  private const int DistanceYBetweenMainTags = 8;
  private const int DistanceYAfterLastMainTag = -8;

  private const int DistanceYBetweenMainAndFirstChildTag = 8;

  /// <summary>
  /// Added before the first visible child and after each child, then subtracted once; with 0,
  /// children follow their parent and each other directly.
  /// </summary>
  private const int DistanceYBetweenChildTags = 0;

  private const int DistanceYBetweenLastChildAndNextMainTag = 8;
  private const int DistanceYAfterLastChildTag = 0;

  private const int ChildTagAdditionalXOffset = 12;
  private const int ImportTextAdditionalXOffset = 0;

  private const int VerticalSeparatorDistanceYBefore = 34;
  private const int VerticalSeparatorDistanceYAfter = 26;
  private const int VerticalSeparatorDistanceXRight = 20;

  /// <summary>
  /// Row height for a node without an AssociatedControl; a filter box row uses the control's own
  /// height instead.
  /// </summary>
  private const int OneItemHeight = 28;
  private const int SelectionRectHeightMain = 28;
  private const int SelectionRectHeightChild = 28;

  /// <summary>
  /// Indent per level: a level-2 row starts at 7 + 2 * 13 = 33.
  /// </summary>
  private const int IndentPerLevelInX = 13;

  private const int SelectionIndicatorWidth = 3;

  /// <summary>
  /// Stored as SelectionOffsetY in the cache of each normal node; a filter box row stores the
  /// positive 0.5 below instead.
  /// </summary>
  private const float NormalNodeSelectionOffsetY = -0.5f;

  // We must calculate up AND down ...
  private const float FilterTextBoxSelectionOffsetY = 0.5f;

  private const int SelectionYMinimumAddSize = 1;
}
