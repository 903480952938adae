/*
 * Alert form that swaps in MyAlertViewInfo as its view info and otherwise passes its arguments
 * unchanged to AlertForm.
 */
using DevExpress.XtraBars.Alerter;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomAlert
{
    public class MyAlertForm : AlertForm
    {
        public MyAlertForm(System.Drawing.Point location, IAlertControl control, AlertInfo info)
            : base(location, control, info)
        {
        }

        protected override AlertViewInfo CreateViewInfo()
        {
            return new MyAlertViewInfo(this);
        }
    }
}
