/*
 * View info for MyFlexibleColorAndSkinButton. Outside design mode it takes the skin element named
 * by the button from the default look and feel's common skin. It paints buttons with
 * MyFlexibleColorAndSkinButtonSkinEditorPainter.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Flexible
{
    public class MyFlexibleColorAndSkinButtonViewInfo : SimpleButtonViewInfo
    {
        private readonly MyFlexibleColorAndSkinButton _owner;

        public MyFlexibleColorAndSkinButtonViewInfo(MyFlexibleColorAndSkinButton owner) : base(owner)
        {
            _owner = owner;
        }

        protected override SkinElement GetSkinElement(string commonElement)
        {
            // Falls back to OwnerControl when _owner is null; if neither is available, the base
            // element is used.
            var ownerControl = _owner ?? (MyFlexibleColorAndSkinButton)OwnerControl;
            if (DesignModeHelper.IsDesignMode || ownerControl == null)
            {
                return base.GetSkinElement(commonElement);
            }
            else
            {
                return CommonSkins.GetSkin(UserLookAndFeel.Default.ActiveLookAndFeel)[ownerControl.GetSkinElementName()];
            }
        }

        protected override EditorButtonPainter GetButtonPainter()
        {
            if (DesignModeHelper.IsDesignMode)
            {
                return base.GetButtonPainter();
            }

            // A new painter is made on each call with no skin provider. That painter falls back to
            // skin defaults when the owner is null.
            var result = new MyFlexibleColorAndSkinButtonSkinEditorPainter(null, _owner ?? (MyFlexibleColorAndSkinButton)OwnerControl);
            return result;
        }
    }
}
