/*
 * Stores the item being drawn in _currentItem for the duration of either base DrawCaptionWithArrow
 * overload and resets it to null in a finally block. Because of this, the field is non-null only
 * while a status-bar caption is being drawn, and it is cleared even when the base call throws.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon
  {
  /// <summary>
  /// Very Hacky..but better not solution found but atleast does the job...
  /// </summary>
  public class MyRibbonItemStatusBarViewInfoCalculator : RibbonItemStatusBarViewInfoCalculator
    {
    #region Fields

    /// <summary>
    /// Holds the item only between entry to and exit from a DrawCaptionWithArrow override.
    /// </summary>
    private RibbonItemViewInfo _currentItem;

    #endregion // Fields

    #region Constructors

    public MyRibbonItemStatusBarViewInfoCalculator(BaseRibbonViewInfo viewInfo)
      : base(viewInfo)
      {
      }

    #endregion // Constructors

    #region Overwriten Methods

    /// <summary>
    /// Gets the current item being drawn.
    /// </summary>
    protected override void DrawCaptionWithArrow(GraphicsCache cache, RibbonItemViewInfo item, bool drawText)
      {
      _currentItem = item;
      try
        {
        base.DrawCaptionWithArrow(cache, item, drawText);
        }
      finally
        {
        _currentItem = null;
        }
      }

    /// <summary>
    /// Draws a status-bar RibbonItemViewInfo. Overridden.
    /// </summary>
    protected override void DrawCaptionWithArrow(GraphicsCache cache, RibbonItemViewInfo item, Rectangle bounds, string text, bool withArrow)
      {
      _currentItem = item;
      try
        {
        base.DrawCaptionWithArrow(cache, item, bounds, text, withArrow);
        }
      finally
        {
        _currentItem = null;
        }
      }
    #endregion // Overwriten Methods
    }
  }
