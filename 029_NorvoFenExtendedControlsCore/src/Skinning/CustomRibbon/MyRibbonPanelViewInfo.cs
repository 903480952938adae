/*
 * Ribbon panel view info that makes every page group use MyRibbonPageGroupViewInfo and sets the
 * panel height to the DPI-aware ContentPanelHeight. That is the same height
 * MyRibbonItemViewInfoCalculator gives large buttons.
 */
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Handler;
using DevExpress.XtraBars.Ribbon.Painters;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon
  {
  public class MyRibbonPanelViewInfo : RibbonPanelViewInfo
    {
    #region Constructors

    public MyRibbonPanelViewInfo(RibbonViewInfo viewInfo)
      : base(viewInfo)
      {
      }

    #endregion // Constructors

    #region Overwriten Methods

    protected override RibbonPageGroupViewInfo CreateGroupViewInfo(RibbonPageGroup group)
      {
      return new MyRibbonPageGroupViewInfo(this.ViewInfo, group);
      }

    protected override int CalcPanelHeight()
      {
      return HighDpiFormCalculationHelper.CalculateDpiAwareSize(ViewInfo.OwnerControl, MyMainFormRibbonAppearanceInfos.DimensionInfos.ContentPanelHeight);
      }

    #endregion // Overwriten Methods
    }
  }
