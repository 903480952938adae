/*
 * Tab page collection whose CreatePage builds MyWizardTabPage instances, so new pages get the
 * wizard page styling.
 */
using DevExpress.XtraTab;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade
{
    public class MyWizardTabPageCollection : XtraTabPageCollection
    {
        public MyWizardTabPageCollection(XtraTabControl tabControl)
            : base(tabControl)
        {
        }

        protected override XtraTabPage CreatePage()
        {
            return new MyWizardTabPage();
        }
    }
}
