/*
 * Turns mouse events forwarded by the owning surface control into edits of its selected color. A
 * left-button press takes the part under the pointer as the drag target and applies it at once.
 * Later moves with the left button held keep applying to that target even after the pointer leaves
 * it, and release clears it. Each apply records a hit on the owner, computes the color with the
 * matching calculator and writes InternalSelectedColor. The cursor is refreshed after each press
 * and move.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendViewInfos;
using TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.Frontend;

namespace TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendBase;

internal sealed class UserInteractionController
{
   private readonly ColorSelectSurfaceControl _owner;
   /// <summary>
   /// Part fixed at mouse down; None means no drag is in progress, so moves change nothing until
   /// the next press.
   /// </summary>
   private HitLocation _currentDragType;
   /// <summary>
   /// When false, the alpha slider ignores clicks and the lightness slider forces full opacity;
   /// true by default.
   /// </summary>
   private bool _allowAlpha;

   public UserInteractionController(ColorSelectSurfaceControl owner)
   {
      _owner = owner;
      _currentDragType = HitLocation.None;
      _allowAlpha = true;
   }

   public void NotifyMouseDown(HitTestResult hit, MouseButtons button)
   {
      handleMouseMoveOrClick(hit, button);
   }

   public void NotifyMouseUp(HitTestResult hit, MouseButtons button)
   {
      _currentDragType = HitLocation.None;
   }

   public void NotifyMouseLeave()
   {
   }

   /// <summary>
   /// Dispatches on the remembered drag target rather than on the current hit, so a drag started on
   /// the lightness slider keeps changing lightness even outside it; the calculators clamp
   /// out-of-range positions.
   /// </summary>
   public void NotifyMouseMove(HitTestResult hit, MouseButtons button)
   {
      if (button.HasFlag(MouseButtons.Left))
      {
         switch (_currentDragType)
         {
            case HitLocation.Outside:
            case HitLocation.None:
               break;

            case HitLocation.ColorArea:
               handleClickColorArea(hit.Location);
               break;

            case HitLocation.ColorSlider:
               handleClickColorSlider(hit.Location);
               break;

            case HitLocation.AlphaSlider:
               handleClickAlphaSlider(hit.Location);
               break;
            default:
               throw new ArgumentOutOfRangeException();
         }
      }
      setMouseCursor(hit);
   }

   /// <summary>
   /// Only a left-button press starts a drag; other buttons only refresh the cursor.
   /// </summary>
   private void handleMouseMoveOrClick(HitTestResult hit, MouseButtons button)
   {
      if (button.HasFlag(MouseButtons.Left))
      {
         switch (hit.HitLocation)
         {
            case HitLocation.Outside:
            case HitLocation.None:
               break;

            case HitLocation.ColorArea:
               _currentDragType = hit.HitLocation;
               handleClickColorArea(hit.Location);
               break;

            case HitLocation.ColorSlider:
               _currentDragType = hit.HitLocation;
               handleClickColorSlider(hit.Location);
               break;

            case HitLocation.AlphaSlider:
               _currentDragType = hit.HitLocation;
               handleClickAlphaSlider(hit.Location);
               break;
            default:
               throw new ArgumentOutOfRangeException();
         }
      }
      setMouseCursor(hit);
   }

   private void setMouseCursor(HitTestResult hit)
   {
      switch (hit.HitLocation)
      {
         case HitLocation.Outside:
         case HitLocation.None:
            _owner.Cursor = Cursors.Default;
            return;
         case HitLocation.ColorArea:
            _owner.Cursor = Cursors.Hand;
            return;
         case HitLocation.ColorSlider:
            _owner.Cursor = Cursors.Hand;
            return;
         case HitLocation.AlphaSlider:
            // With alpha disabled the cursor is left as it was before reaching the alpha slider.
            if (_allowAlpha)
            {
               _owner.Cursor = Cursors.Hand;
            }
            return;
         default:
            throw new ArgumentOutOfRangeException();
      }
   }

   private void handleClickColorArea(Point location)
   {
      _owner.AddHitCount(HitLocation.ColorArea);
      var colorAreaCalculator = ColorAreaCalculator.CalculateColor(_owner, _owner.InternalSelectedColor, location);

      if (colorAreaCalculator.Alpha <= 0)
      {
         colorAreaCalculator = new(
            colorAreaCalculator.PreciseHue,
            colorAreaCalculator.PreciseSaturation,
            colorAreaCalculator.PreciseLight,
            255);
      }

      // The result always uses lightness 50 and alpha 255, so picking in the area replaces the
      // previous lightness and transparency; only hue and saturation come from the pointer.
      var newColor = new
      TellaRa.Colors.HslColor(
         colorAreaCalculator.PreciseHue,
         colorAreaCalculator.PreciseSaturation,
         50,
         255);

      _owner.InternalSelectedColor = newColor;
   }

   private void handleClickColorSlider(Point location)
   {
      _owner.AddHitCount(HitLocation.ColorSlider);
      // An alpha of zero is raised to 255 below, so picking a lightness on a fully transparent
      // color gives a visible one; with alpha disabled the result is always opaque.
      var colorSliderCalculator = ColorSliderCalculator.CalculateColor(_owner, _owner.InternalSelectedColor, location);

      //alpha war 0
      if (colorSliderCalculator.Alpha <= 0)
      {
         colorSliderCalculator = new(
            colorSliderCalculator.PreciseHue,
            colorSliderCalculator.PreciseSaturation,
            colorSliderCalculator.PreciseLight,
            255);
      }

      //ohne alpha
      if (!_allowAlpha)
      {
         colorSliderCalculator = new(
            colorSliderCalculator.PreciseHue,
            colorSliderCalculator.PreciseSaturation,
            colorSliderCalculator.PreciseLight,
            255);
      }

      var newColor = new
      TellaRa.Colors.HslColor(
         colorSliderCalculator.PreciseHue,
         colorSliderCalculator.PreciseSaturation,
         colorSliderCalculator.PreciseLight,
         colorSliderCalculator.Alpha);

      _owner.InternalSelectedColor = newColor;
   }

   private void handleClickAlphaSlider(Point location)
   {
      // Returns before AddHitCount, so a disabled alpha slider neither counts hits nor changes the
      // color.
      if (!_allowAlpha)
      {
         return;
      }

      _owner.AddHitCount(HitLocation.AlphaSlider);
      var colorAlphaSliderCalculator = AlphaSliderCalculator.CalculateColor(_owner, _owner.InternalSelectedColor, location);
      var newColor = new
      TellaRa.Colors.HslColor(
         colorAlphaSliderCalculator.PreciseHue,
         colorAlphaSliderCalculator.PreciseSaturation,
         colorAlphaSliderCalculator.PreciseLight,
         colorAlphaSliderCalculator.Alpha);

      _owner.InternalSelectedColor = newColor;
   }

   /// <summary>
   /// Only changes the flag; it affects the next events and leaves the current color as it is.
   /// </summary>
   public void SetAllowAlpha(bool allowAlpha)
   {
      _allowAlpha = allowAlpha;
   }
}
