/*
 * Button painter that takes its text color, skin element, glyph offset and focus rectangle from
 * the owning MyFlexibleColorAndSkinButton. With no owner it falls back to the skin's dialog button
 * text color, the base skin element and the base focus rectangle. The inner painter is built in
 * the constructor and again by CreatePainter; outside design mode it is a
 * MyCustomButtonSkinElementPainter. DrawKindImage draws the glyph with the Disabled flag cleared,
 * then restores the flag.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Flexible
{
    public class MyFlexibleColorAndSkinButtonSkinEditorPainter : DevExpress.XtraEditors.Drawing.SkinEditorButtonPainter
    {
        private readonly MyFlexibleColorAndSkinButton _owner;

        public MyFlexibleColorAndSkinButtonSkinEditorPainter(ISkinProvider provider, MyFlexibleColorAndSkinButton owner) : base(provider)
        {
            _owner = owner;
            // This runs after _owner is set, so the element painter receives the owner; the base
            // constructor runs before _owner has a value.
            fButtonPainter = doCreatePainter();
        }

        protected override System.Drawing.Color GetForeColor(EditorButtonObjectInfoArgs e)
        {
            if (_owner == null)
            {
                return ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.ButtonAppearanceInfos.DialogButtonTextColor;
            }

            // The color follows the owner's own view-info state rather than e.State.
            var state = _owner.GetViewInfo().State;
            return _owner.GetForeColor(state);
        }

        protected override void DrawKindImage(EditorButtonObjectInfoArgs e, System.Drawing.Rectangle rect)
        {
            if (_owner != null)
            {
                // Rectangle is a struct, so the offset moves only this local copy and the caller's
                // rectangle is unchanged.
                rect.Offset(_owner.InternalImageOffset);
            }

            // hasNoFlag is true when the button was disabled. Clearing Disabled makes the base
            // draw the glyph as if enabled. The flag is then set again so later painting of this
            // button still sees the disabled state.
            var hasNoFlag = e.State.HasFlag(ObjectState.Disabled);
            e.State &= ~ObjectState.Disabled;
            base.DrawKindImage(e, rect);
            if (hasNoFlag)
            {
                e.State |= ObjectState.Disabled;
            }
        }

        protected override ObjectPainter CreatePainter()
        {
            return doCreatePainter();
        }

        private ObjectPainter doCreatePainter()
        {
            if (DesignModeHelper.IsDesignMode)
            {
                return base.CreatePainter();
            }

            return new MyCustomButtonSkinElementPainter(_owner);
        }

        protected override SkinElement GetSkinElement(EditorButtonObjectInfoArgs e, ButtonPredefines kind)
        {
            if (DesignModeHelper.IsDesignMode || _owner == null)
            {
                return base.GetSkinElement(e, kind);
            }
            else
            {
                // The element is looked up by the owner's element name in the common skin of the
                // default look and feel, not through the provider passed to the constructor.
                return CommonSkins.GetSkin(UserLookAndFeel.Default.ActiveLookAndFeel)[_owner.GetSkinElementName()];
            }
        }

        protected override void DrawFocusRect(EditorButtonObjectInfoArgs e, System.Drawing.Rectangle rect)
        {
            // With an owner, the rectangle is drawn only when WantDrawFocusRectangle is true,
            // using the owner's color for the current state and an empty back color. With no owner
            // the base draws it. An owner that declines gets no focus rectangle at all.
            if (_owner?.WantDrawFocusRectangle ?? false)
            {
                var state = _owner?.GetViewInfo().State ?? ObjectState.Normal;
                var fc = _owner?.GetFocusRectangleColor(state) ?? System.Drawing.Color.Transparent;
                var bc = System.Drawing.Color.Empty;
                // The object from SafeForcedXPaintDpiChange.Create is disposed when this if block
                // ends, after the rectangle is drawn.
                using var _ = DevExpress.Utils.Drawing.SafeForcedXPaintDpiChange.Create(e.Cache);
                e.Paint.DrawFocusRectangle(e.Graphics, rect, fc, bc);
            }
            else if (_owner == null)
            {
                base.DrawFocusRect(e, rect);
            }
        }
    }
}
