/*
 * Maps horizontal pixel positions to item slot indexes and back, using the scaled left padding and
 * a fixed slot width (block width plus gap). GetCombinedItemIndexesInRect converts both edges of a
 * rectangle to slot indexes and returns every index between them, clamped to the item range. Items
 * therefore must be laid out in equal-width slots from the left padding.
 */
using System.Drawing;
using System.Windows.Forms;

using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendDimensions;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendBase;

internal static class HitTestHelper
{
  public static IEnumerable<int> GetCombinedItemIndexesInRect(
    Control owner,
    Rectangle rectangle,
    int itemCount)
  {
    var dimensionInfosScaled = DimensionInfos.GetScaled(owner);
    var result = new List<int>();
    // With no items the result is an empty array, so the clamping below is never reached with a
    // maximum of -1.
    if (itemCount <= 0)
    {
      return result.ToArray();
    }

    var indexOfLeft = limitRange(
      getCombinedItemIndexAtX(dimensionInfosScaled, rectangle.Left),
      0,
      itemCount - 1);
    var indexOfRight = limitRange(
      getCombinedItemIndexAtX(dimensionInfosScaled, rectangle.Right),
      0,
      itemCount - 1);

    for (var index = indexOfLeft; index <= indexOfRight; index++)
    {
      result.Add(
        index);
    }

    return result.ToArray();
  }

  private static int limitRange(
    int value,
    int minValue,
    int maxValue)
  {
    return Math.Min(
      maxValue,
      Math.Max(
        value,
        minValue));
  }

  /// <summary>
  /// Example: padding 8, block 100 and gap 10 give a slot of 110, so x = 250 becomes 242 / 110 = 2.
  /// Integer division truncates toward zero, so x values up to 109 pixels left of the padding still
  /// give 0.
  /// </summary>
  private static int getCombinedItemIndexAtX(
    DimensionInfosScaled dimensionInfosScaled,
    int x)
  {
    x -= dimensionInfosScaled.InnerControlPaddingLeft;
    var oneLayoutWidth = dimensionInfosScaled.OneLayoutBlockWidth + dimensionInfosScaled.OneLayoutBlockDistanceX;
    return x / oneLayoutWidth;
  }

  /// <summary>
  /// This is the inverse of the index lookup: with the same numbers, index 2 starts at 8 + 2 * 110
  /// = 228.
  /// </summary>
  public static int GetCombinedItemStartX(
    Control owner,
    int index)
  {
    var dimensionInfosScaled = DimensionInfos.GetScaled(owner);
    var oneLayoutWidth = dimensionInfosScaled.OneLayoutBlockWidth + dimensionInfosScaled.OneLayoutBlockDistanceX;
    return dimensionInfosScaled.InnerControlPaddingLeft +
           index * oneLayoutWidth;
  }
}
