/*
 * Gives ribbon page headers the skin's normal content text color and, at run time, moves header
 * items by fixed deltas from DimensionInfos after the base layout.
 */
using SystemColors = System.Drawing.SystemColors;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon.Drawing;
using DevExpress.XtraBars.Ribbon.Handler;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon
  {
  public class MyRibbonPageHeaderViewInfo : RibbonPageHeaderViewInfo
    {
    #region Constructors

    public MyRibbonPageHeaderViewInfo(RibbonViewInfo viewInfo)
      : base(viewInfo)
      {
      }

    #endregion // Constructors

    #region Overriden Methods

    protected override RibbonHeaderPainter CreateHeaderPainter()
      {
      // The color is written into the shared paint appearance each time a header painter is
      // created; UseForeColor makes the appearance use it instead of its default.
      ViewInfo.PaintAppearance.PageHeader.ForeColor = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.MainFormRibbonAppearanceInfos.ContentNormalTextColor;
      ViewInfo.PaintAppearance.PageHeader.Options.UseForeColor = true;
      return base.CreateHeaderPainter();
      }

    protected override void CalcHeaderItemsLayout(Rectangle rect)
      {
      base.CalcHeaderItemsLayout(rect);
      if (DesignModeHelper.IsDesignMode == false)
        {
        // decrease the delta to keep the visual styles same to other headers
        int deltaX = MyMainFormRibbonAppearanceInfos.DimensionInfos.PageHeaderItemsDeltaX;
        int deltaY = MyMainFormRibbonAppearanceInfos.DimensionInfos.PageHeaderItemsDeltaY;
        foreach (RibbonItemViewInfo item in PageHeaderItems)
          {
          // X is shifted left by deltaX, but Y is reset to rect.Y + deltaY, discarding the base
          // vertical position; the size is kept.
          Rectangle newItemBounds = new(new Point(item.Bounds.X - deltaX, rect.Y + deltaY), item.Bounds.Size);
          item.Bounds = newItemBounds;
          }
        }
      }
    #endregion // Overriden Methods
    }
  }
