/*
 * Holds the unscaled layout of the color area, lightness slider and alpha slider, and produces
 * DPI-scaled copies of it. Colors and images are read from the current skin on each access. The
 * padding and totals derived from the selection circle image are computed only once, when the type
 * is first used. ScaleForDpi builds a new DimensionInfosScaled on every call, scaling each size
 * for the given control.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;

namespace TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendDimensions;

internal static class DimensionInfos
{
   /// <summary>
   /// Unscaled sizes in pixels; the parts sit side by side, each separated by ColorAreasDistance.
   /// </summary>
   private const int SelectionCircleImageOffset = 7;
   private const int ColorAreaWidth = 200;
   private const int ColorAreaHeight = 200;
   private const int ColorAreasDistance = 10;
   private const int ColorSliderWidth = 30;
   private const int ColorSliderHeight = 200;
   private const int AlphaSliderWidth = 30;
   private const int AlphaSliderHeight = 200;

   /// <summary>
   /// The skin's thin border color at alpha 128, so the border is half transparent; it is read on
   /// every get, so it follows skin changes.
   /// </summary>
   public static Color AreasNormalBorderColor
   {
      get
      {
         return Color.FromArgb(
            128,
            ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.FormElementThinBorderColor);
      }
   }

   /// <summary>
   /// Used instead of the normal border while the pointer is over that part.
   /// </summary>
   public static Color AreasHoverBorderColor
   {
      get
      {
         return Color.FromArgb(
            128,
            ProducerSkinManager
               .Instance
               .CurrentSkin
               .DialogElementAppearanceInfos
               .TextBoxAppearanceInfos
               .DialogTextBoxHoverBorderColor);
      }
   }

   public static Color BackgroundColor
   {
      get { return ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor; }
   }

   /// <summary>
   /// Each image property re-reads the current skin; ScaleForDpi zooms them only when a delegate is
   /// invoked.
   /// </summary>
   private static Image IndicatorLeftSideImage =>
      ProducerSkinManager.Instance.CurrentSkin.ExternalResources.InternalControlsNewResourcesHolder.IndicatorLeftSide;

   private static Image IndicatorRightSideImage => ProducerSkinManager
      .Instance
      .CurrentSkin
      .ExternalResources
      .InternalControlsNewResourcesHolder
      .IndicatorRightSide;

   private static Image CheckerBoardImage =>
      ProducerSkinManager
         .Instance
         .CurrentSkin
         .ExternalResources
         .SkinningResourcesHolder
         .Checkerboard2Skinned;

   private static Image SelectionCircleImage =>
      ProducerSkinManager
         .Instance
         .CurrentSkin
         .ExternalResources
         .InternalControlsNewResourcesHolder
         .SelectWheel;

   /// <summary>
   /// Half the selection circle width plus one, e.g. a width of 15 gives 7 + 1 = 8. Because it is
   /// static readonly, it keeps the skin image from first use; ScaleForDpi scales it afterwards.
   /// </summary>
   private static readonly int ControlPadding = (SelectionCircleImage.Width / 2) + 1;

   /// <summary>
   /// Sum of the unscaled parts, e.g. padding 8 gives 8 + 200 + 10 + 30 + 10 + 30 = 288.
   /// </summary>
   private static readonly int TotalWidthWithAlpha =
      ControlPadding + ColorAreaWidth + ColorAreasDistance + ColorSliderWidth + ColorAreasDistance + AlphaSliderWidth;

   /// <summary>
   /// The area plus padding above and below, e.g. 200 + 2 * 8 = 216.
   /// </summary>
   private static readonly int TotalHeight = ColorAreaWidth + (2 * ControlPadding);

   /// <summary>
   /// The image members are delegates that zoom the skin image by the control's scale factor on
   /// each call; ColorSliderPainter disposes each image it gets. The checkerboard uses
   /// nearest-neighbor so its squares keep hard edges, while the others use bicubic smoothing.
   /// </summary>
   public static DimensionInfosScaled ScaleForDpi(Control control)
   {
      DimensionInfosScaled dimensionInfos = new()
      {
         SelectionCircleImageOffset =
            HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, SelectionCircleImageOffset),

         ControlPadding = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ControlPadding),
         ColorAreaWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ColorAreaWidth),
         ColorAreaHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ColorAreaHeight),
         ColorAreasDistance = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ColorAreasDistance),
         ColorSliderWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ColorSliderWidth),
         ColorSliderHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ColorSliderHeight),
         AlphaSliderWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, AlphaSliderWidth),
         AlphaSliderHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, AlphaSliderHeight),
         TotalWidthWithAlpha = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, TotalWidthWithAlpha),
         TotalHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, TotalHeight),

         IndicatorLeftSideImage = () => ScaledImageDrawHelper.ZoomImage(
            IndicatorLeftSideImage,
            HighDpiFormCalculationHelper.DpiScaleFactor(control),
            InterpolationMode.HighQualityBicubic),

         IndicatorRightSideImage = () => ScaledImageDrawHelper.ZoomImage(
            IndicatorRightSideImage,
            HighDpiFormCalculationHelper.DpiScaleFactor(control),
            InterpolationMode.HighQualityBicubic),

         CheckerBoardImage = () => ScaledImageDrawHelper.ZoomImage(
            CheckerBoardImage,
            HighDpiFormCalculationHelper.DpiScaleFactor(control),
            InterpolationMode.NearestNeighbor),

         SelectionCircleImage = () => ScaledImageDrawHelper.ZoomImage(
            SelectionCircleImage,
            HighDpiFormCalculationHelper.DpiScaleFactor(control),
            InterpolationMode.HighQualityBicubic),
      };

      return dimensionInfos;
   }
}
