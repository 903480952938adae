/*
 * Item appearance set that MyBar attaches per link. It returns the base appearance for a link
 * state, except for a checked state or a pressed BarCheckItem. In those cases it returns a clone
 * whose fore color is the current skin's checked text color.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.ViewInfo;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomBar
{
    public class MyBarItemAppearances : DevExpress.XtraBars.BarItemAppearances
    {
        private readonly BarItemLink _itemLink;
        private readonly BarItem _item;

        public MyBarItemAppearances(IAppearanceOwner owner, BarItemLink itemLink) : base(owner)
        {
            _itemLink = itemLink;
            _item = itemLink.Item;
        }

        public override AppearanceObject GetAppearance(BarLinkState state)
        {
            var result = base.GetAppearance(state);

            if (state.HasFlag(BarLinkState.Checked)
                || _item is BarCheckItem && state.HasFlag((BarLinkState.Pressed)))
            {
                // Cloning leaves the base appearance for that state unchanged for other callers.
                // The skin color is read anew on each call rather than stored.
                result = result.Clone() as AppearanceObject;
                result.ForeColor = ProducerSkinManager.Instance.CurrentSkin.BarAppearanceInfos.BarContentCheckedTextColor;
                result.Options.UseForeColor = true;
            }

            return result;
        }
    }
}
