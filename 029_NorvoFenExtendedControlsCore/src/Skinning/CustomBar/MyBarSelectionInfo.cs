/*
 * Selection info that MyBarManager creates outside design mode; reporting CanAnimate as false
 * turns off animated highlight changes.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.ViewInfo;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomBar
{
    public class MyBarSelectionInfo : DevExpress.XtraBars.ViewInfo.BarSelectionInfo
    {
        protected internal MyBarSelectionInfo(BarManager barManager) : base(barManager)
        {
        }

        protected override bool CanAnimate => false;
    }
}
