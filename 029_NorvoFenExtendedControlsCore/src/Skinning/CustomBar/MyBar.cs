/*
 * Styles a bar's text from the skin manager, but only outside design mode. On construction it sets
 * the bar font and the fore color and font for each bar state. It then passes a MyStateAppearances
 * copied from BarAppearance to SetField under "barAppearance". Whenever the item-link collection
 * changes, it walks the links and gives SetField a new MyBarItemAppearances for any item that does
 * not already use one, so checked items can get their own color. Bar-level colors and fonts are
 * read only at construction.
 */
using DevExpress.XtraBars;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomBar
{
    public class MyBar : DevExpress.XtraBars.Bar
    {
        /// <summary>
        /// Both constructors run the same initialization; the manager overload first passes the
        /// manager to the base.
        /// </summary>
        public MyBar()
        {
            initialize();
        }

        public MyBar(BarManager manager) : base(manager)
        {
            initialize();
        }

        private void initialize()
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                Appearance.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
                // Colors and fonts are applied before the Assign below, so the copied appearance
                // already carries the skin values.
                applyColors();
                applyFonts();
                var barAppearance = new MyStateAppearances(this);
                barAppearance.Assign(this.BarAppearance);
                this.SetField("barAppearance", barAppearance);
            }
        }
        
        private void applyColors()
        {
            MyBarAppearanceInfos myBarAppearanceInfos = ProducerSkinManager.Instance.CurrentSkin.BarAppearanceInfos;

            // Each of the four states gets its skin color with UseForeColor set, because the color
            // is not used unless that flag is on. The checked color is not set here;
            // MyBarItemAppearances applies it per link.
            BarAppearance.Hovered.ForeColor = myBarAppearanceInfos.BarContentHoverTextColor;
            BarAppearance.Hovered.Options.UseForeColor = true;

            BarAppearance.Normal.ForeColor = myBarAppearanceInfos.BarContentNormalTextColor;
            BarAppearance.Normal.Options.UseForeColor = true;

            BarAppearance.Pressed.ForeColor = myBarAppearanceInfos.BarContentPressedTextColor;
            BarAppearance.Pressed.Options.UseForeColor = true;

            BarAppearance.Disabled.ForeColor = myBarAppearanceInfos.BarContentDisabledTextColor;
            BarAppearance.Disabled.Options.UseForeColor = true;
        }

        private void applyFonts()
        {
            var commonSkinInfo = ProducerSkinManager.Instance.Common;

            // All four states share DialogNormalControlFont, so the text keeps the same size when
            // the state changes.
            BarAppearance.Hovered.Font = commonSkinInfo.DialogNormalControlFont;
            BarAppearance.Hovered.Options.UseFont = true;

            BarAppearance.Normal.Font = commonSkinInfo.DialogNormalControlFont;
            BarAppearance.Normal.Options.UseFont = true;

            BarAppearance.Pressed.Font = commonSkinInfo.DialogNormalControlFont;
            BarAppearance.Pressed.Options.UseFont = true;

            BarAppearance.Disabled.Font = commonSkinInfo.DialogNormalControlFont;
            BarAppearance.Disabled.Options.UseFont = true;
        }

        protected override void OnItemLinksCollectionChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            // The base handler runs first, so ItemLinks already reflects the change before the
            // items are walked.
            base.OnItemLinksCollectionChanged(sender, e);
            attachLinkAppearance();
        }

        private void attachLinkAppearance()
        {
            foreach (BarItemLink itemLink in base.ItemLinks)
            {
                BarItem barItem = itemLink.Item;
                // The type check stops an item from getting a fresh appearance on every collection
                // change. An item shown by several links keeps the one made for the first link
                // processed.
                if (!(barItem.ItemAppearance is MyBarItemAppearances))
                {
                    barItem.SetField("appearance", new MyBarItemAppearances(this, itemLink));
                }
            }
        }
    }
}
