/*
 * Carries one set of DPI-scaled layout sizes as built by DimensionInfos.ScaleForDpi; the init-only
 * properties keep it fixed after creation.
 */
using System;
using System.Drawing;

namespace TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendDimensions;

public sealed class DimensionInfosScaled
{
   public int SelectionCircleImageOffset { get; init; }
   public int ControlPadding { get; init; }
   public int ColorAreaWidth { get; init; }
   public int ColorAreaHeight { get; init; }
   public int ColorAreasDistance { get; init; }
   public int ColorSliderWidth { get; init; }
   public int ColorSliderHeight { get; init; }
   public int AlphaSliderWidth { get; init; }
   public int AlphaSliderHeight { get; init; }
   public int TotalWidthWithAlpha { get; init; }
   public int TotalHeight { get; init; }

   /// <summary>
   /// Each call runs the zoom again; ColorSliderPainter disposes every image it gets.
   /// </summary>
   public Func<Image> IndicatorLeftSideImage { get; init; }
   public Func<Image> IndicatorRightSideImage { get; init; }
   public Func<Image> CheckerBoardImage { get; init; }
   public Func<Image> SelectionCircleImage { get; init; }
}
