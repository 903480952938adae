/*
 * Skin button painter for MyCheckButton that draws the focus rectangle in the skin's button focus
 * color only when the owner asks for it, and draws the glyph as if the button were enabled.
 */
using System.Drawing;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButton.NormalCheck;

public class MyCheckButtonSkinEditorButtonPainter : SkinEditorButtonPainter
{
    private MyCheckButton _owner;

    public MyCheckButtonSkinEditorButtonPainter(ISkinProvider provider, MyCheckButton owner) : base(provider)
    {
        _owner = owner;
    }

    protected override void DrawFocusRect(EditorButtonObjectInfoArgs e, Rectangle rect)
    {
        var owner = _owner;
        if (owner != null && owner.WantDrawFocusRectangle)
        {
            var focusRectangleColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos
                .ButtonAppearanceInfos.ButtonFocusRectangleColor;
            using (SafeForcedXPaintDpiChange.Create(e.Cache))
                e.Paint.DrawFocusRectangle(e.Graphics, rect, focusRectangleColor, Color.Empty);
        }
    }

    protected override void DrawKindImage(EditorButtonObjectInfoArgs e, Rectangle rect)
    {
        // The Disabled flag is cleared only for the base glyph call and restored afterwards, so
        // the image gets the enabled look and e.State ends up as it started.
        var state = e.State.HasFlag(ObjectState.Disabled);
        e.State &= ~ObjectState.Disabled;
        base.DrawKindImage(e, rect);
        if (state)
            e.State |= ObjectState.Disabled;
    }
}
