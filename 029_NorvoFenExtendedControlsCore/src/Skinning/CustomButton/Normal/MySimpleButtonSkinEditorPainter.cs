/*
 * Skin button painter for MySimpleButton that, outside design mode, replaces the inner element
 * painter with the caption-offset painter. It shifts the glyph by the owner's image offset and
 * draws its own focus rectangle. The constructor installs the element painter at once through the
 * shared helper, so the offset painter is in place before the base class asks for CreatePainter.
 * The focus rectangle color comes from the current producer skin: the hover color when the
 * button's view info reports the Hot state, otherwise the normal color.
 */
using System.Drawing;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using ObjectPainter = DevExpress.Utils.Drawing.ObjectPainter;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;

public class MySimpleButtonSkinEditorPainter : SkinEditorButtonPainter
{
    private readonly MySimpleButton _owner;

    public MySimpleButtonSkinEditorPainter(ISkinProvider provider, MySimpleButton owner) : base(provider)
    {
        _owner = owner;
        // This assignment must follow the _owner assignment, because the element painter keeps the
        // owner it is given at creation.
        fButtonPainter = doCreatePainter();
    }

    public override AppearanceObject GetStyle(ObjectInfoArgs e)
    {
        return base.GetStyle(e);
    }

    protected override void DrawKindImage(EditorButtonObjectInfoArgs e, Rectangle rect)
    {
        if(_owner != null)
            rect.Offset(_owner.InternalImageOffset);
        base.DrawKindImage(e, rect);
    }

    protected override ObjectPainter CreatePainter()
    {
        return doCreatePainter();
    }

    private DevExpress.Utils.Drawing.ObjectPainter doCreatePainter()
    {
        if (DesignModeHelper.IsDesignMode)
            return base.CreatePainter();
        else
            return new MyCustomButtonSkinElementPainter(_owner);
    }

    protected override void DrawFocusRect(EditorButtonObjectInfoArgs e, Rectangle rect)
    {
        var owner = _owner;
        if (owner != null && owner.WantDrawFocusRectangle)
        {
            var objectState = _owner?.GetViewInfo().State ?? e.State;
            var infos = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.ButtonAppearanceInfos;
            var focusRectangleColor = objectState.HasFlag(ObjectState.Hot)
                ? infos.DialogButtonFocusRectangleHoverColor
                : infos.DialogButtonFocusRectangleNormalColor;
            using (SafeForcedXPaintDpiChange.Create(e.Cache))
                e.Paint.DrawFocusRectangle(e.Graphics, rect, focusRectangleColor, Color.Empty);
        }
    }
}
