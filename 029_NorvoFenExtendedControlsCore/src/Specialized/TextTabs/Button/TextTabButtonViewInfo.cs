/*
 * Supplies the view info for runtime tab buttons. It turns animation off, takes the skin element
 * named by the owning strip's Dimensions, and hands drawing to a TextTabButtonSkinEditorPainter
 * bound to the same button.
 */
using DevExpress.Skins;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.TextTabs.Button;

namespace NorvoFen.ExtendedControls.Core.Specialized.TextTabs.Button
{
    public partial class TextTabButtonViewInfo : SimpleButtonViewInfo
    {
        private TextTabButton _owner;

        public TextTabButtonViewInfo(TextTabButton owner) : base(owner)
        {
            _owner = owner;
        }

        public override bool AllowAnimation
        {
            get
            {
                // False means state changes such as hover or check are drawn without animated
                // transitions.
                return false;
            }
        }

        protected override SkinElement GetSkinElement(string commonElement)
        {
            if (DesignModeHelper.IsDesignMode ||
                _owner?.Owner == null)
            {
                // Falls back to the requested common element in design mode or when the button has
                // no owning strip.
                return base.GetSkinElement(commonElement);
            }

            // The owning button's tab strip names the skin element of its buttons.
            return CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel)[_owner.Owner.Dimensions.SkinElementName];
        }

        protected override DevExpress.XtraEditors.Drawing.EditorButtonPainter GetButtonPainter()
        {
            if (DesignModeHelper.IsDesignMode)
            {
                return base.GetButtonPainter();
            }
            // The painter gets a null skin provider and reads its colors and image index from the
            // button and the button's owner.
            return new TextTabButtonSkinEditorPainter(null, _owner);
        }
    }
}
