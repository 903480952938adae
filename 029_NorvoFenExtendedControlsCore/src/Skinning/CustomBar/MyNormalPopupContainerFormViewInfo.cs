/*
 * View info for popup container forms that passes all three arguments to the base and adds
 * nothing; MyNormalBarManagerHelpers creates it.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Forms;
using DevExpress.XtraBars.ViewInfo;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomBar
{
    public class MyNormalPopupContainerFormViewInfo : DevExpress.XtraBars.ViewInfo.PopupContainerFormViewInfo
    {
        public MyNormalPopupContainerFormViewInfo(BarManager manager, BarDrawParameters parameters, ControlForm controlForm) : 
            base(manager, parameters, controlForm)
        {
        }
    }
}
