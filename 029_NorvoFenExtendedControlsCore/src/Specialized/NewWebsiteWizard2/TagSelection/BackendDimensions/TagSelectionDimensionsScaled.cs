/*
 * Carries one set of tag-selection measurements after they have passed through the DPI helper;
 * TagSelectionDimensions.ScaleForDpi builds it and the node layout code reads it. Every property
 * is init-only, so a set cannot change once created, and a fresh set is made for each cache
 * refill.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.BackendDimensions;

/// <summary>
/// Property names match the base constants one for one, and ScaleForDpi must set each of them or it
/// stays zero.
/// </summary>
public sealed class TagSelectionDimensionsScaled
{
  public Size ArrowImageSize { get; init; }
  public Size InfoImageSize { get; init; }

  public int TextStartOffsetX { get; init; }
  public int TextStartOffsetY { get; init; }
  public int MarginRight { get; init; }
  public int ArrowToTextOffsetX { get; init; }
  public int ArrowToTextOffsetY { get; init; }
  public int InfoIconRightOffsetX { get; init; }
  public int InfoIconOffsetY { get; init; }
  public int FilterTextBoxOffsetLeft { get; init; }
  public int FilterTextBoxOffsetRight { get; init; }
  public int FilterTextBoxMarginTop { get; init; }
  public int FilterTextBoxMarginBottom { get; init; }
  public int DistanceYBetweenRootNodes { get; init; }
  public int DistanceYBetweenMainTags { get; init; }
  public int DistanceYAfterLastMainTag { get; init; }
  public int DistanceYBetweenMainAndFirstChildTag { get; init; }
  public int DistanceYBetweenChildTags { get; init; }
  public int DistanceYBetweenLastChildAndNextMainTag { get; init; }
  public int DistanceYAfterLastChildTag { get; init; }
  public int ChildTagAdditionalXOffset { get; init; }
  public int ImportTextAdditionalXOffset { get; init; }
  public int VerticalSeparatorDistanceYBefore { get; init; }
  public int VerticalSeparatorDistanceYAfter { get; init; }
  public int VerticalSeparatorDistanceXRight { get; init; }
  public int OneItemHeight { get; init; }
  public int SelectionRectHeightMain { get; init; }
  public int SelectionRectHeightChild { get; init; }
  public int IndentPerLevelInX { get; init; }
  public int SelectionIndicatorWidth { get; init; }
  /// <summary>
  /// The two selection offsets remain float and end up in BackendNodeCache.SelectionOffsetY.
  /// </summary>
  public float NormalNodeSelectionOffsetY { get; init; }
  public float FilterTextBoxSelectionOffsetY { get; init; }
  public int SelectionYMinimumAddSize { get; init; }
}
