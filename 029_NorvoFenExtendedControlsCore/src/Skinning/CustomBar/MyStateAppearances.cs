/*
 * Bar state appearances that give checked items the skin's checked text color; every other state
 * returns the base appearance as is.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.StateManagement;
using DevExpress.XtraBars.ViewInfo;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomBar
{
    public class MyStateAppearances : StateAppearances
    {
        public MyStateAppearances(IAppearanceOwner owner)
            : base(owner)
        {
        }

        public override AppearanceObject GetAppearance(BarLinkState state)
        {
            AppearanceObject appearance = base.GetAppearance(state);
            // HasFlag matches any state that includes Checked, for example hovered and checked
            // together.
            if (!state.HasFlag(BarLinkState.Checked))
            {
                return appearance;
            }

            // The color is set on the clone, not on the object the base returned.
            appearance = (AppearanceObject)appearance.Clone();
            appearance.ForeColor = ProducerSkinManager.Instance.CurrentSkin.BarAppearanceInfos.BarContentCheckedTextColor;
            appearance.Options.UseForeColor = true;
            return appearance;
        }
    }
}
