/*
 * Page group view info that can move groups tagged "AlignRight" toward the right edge of the
 * ribbon, and hides group captions at run time. MyRibbonPanelViewInfo creates one for each group.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon
  {
  public class MyRibbonPageGroupViewInfo : RibbonPageGroupViewInfo
    {
    #region Constructors

    public MyRibbonPageGroupViewInfo(RibbonViewInfo viewInfo, RibbonPageGroup group)
      : base(viewInfo, group)
      {
      }

    #endregion // Constructors

    #region Overwriten Methods

    public override void CalcViewInfo(Rectangle bounds)
      {
      // if group tag is set to "AlignRight", align the group to right - Tag can be set inside designer
      if (Equals(PageGroup.Tag, "AlignRight"))
        {
        // For example, if the ribbon's right edge is 1000 and the group's is 700, deltaWidth is
        // 300. When 300 exceeds PageGroupOffsetAlignRightDelta, the group moves right by 300 plus
        // PageGroupOffsetAlighRightAdd.
        var deltaWidth = ViewInfo.Bounds.Right - bounds.Right;
        if (deltaWidth > MyMainFormRibbonAppearanceInfos.DimensionInfos.PageGroupOffsetAlignRightDelta)
          {
          var addDelta = MyMainFormRibbonAppearanceInfos.DimensionInfos.PageGroupOffsetAlighRightAdd;
          bounds.Offset(deltaWidth + addDelta, 0);
          }
        }
      base.CalcViewInfo(bounds);
      }

    protected override GroupObjectInfoArgs SetupDrawArgs()
      {
      // Design mode keeps the captions so groups stay identifiable in the designer.
      if (DesignModeHelper.IsDesignMode)
        return base.SetupDrawArgs();

      var info = base.SetupDrawArgs();
      info.ShowCaption = false;
      return info;
      }
    #endregion // Overwriten Methods
    }
  }
