/*
 * Helpers that MyBarManager creates outside design mode. When view info is requested for a
 * PopupContainerForm, they return a MyNormalPopupContainerFormViewInfo built from the manager and
 * its paint style's draw parameters. Every other control gets the base result.
 */
using System.Windows.Forms;
using DevExpress.Utils.DPI.Internal;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Forms;
using DevExpress.XtraBars.ViewInfo;
using NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomBar
{
    public class MyNormalBarManagerHelpers : MyBarManagerHelpers
    {
        public MyNormalBarManagerHelpers(BarManager barManager) : base(barManager)
        {
        }

        public override CustomViewInfo CreateControlViewInfo(Control control, IScaleDpiProvider dpiProvider = null)
        {
            // The base method runs for every control; for a popup container form its result is
            // dropped.
            var baseResult = base.CreateControlViewInfo(control, dpiProvider);

            var popupContainerForm = control as PopupContainerForm;
            if (popupContainerForm != null)
            {
                return new MyNormalPopupContainerFormViewInfo(this.Manager, this.PaintStyle.DrawParameters, popupContainerForm);
            }

            return baseResult;
        }
    }
}
