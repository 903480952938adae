/*
 * Skin element painter that moves a button's caption by an offset supplied by its owner, then lets
 * the base painter draw it.
 */
using System.Drawing;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;

public class MyCustomButtonSkinElementPainter : SkinElementPainter
{
    private readonly IMyButtonOffsetsProvider _owner;

    public MyCustomButtonSkinElementPainter(IMyButtonOffsetsProvider owner)
    {
        _owner = owner;
    }

    public override void DrawCaption(ObjectInfoArgs e, string caption, Font font, Brush brush, Rectangle bounds,
        StringFormat format)
    {
        // Without an owner the caption keeps its computed bounds.
        if (_owner != null)
            bounds.Offset(_owner.InternalCaptionOffset);
        base.DrawCaption(e, caption, font, brush, bounds, format);
    }
}
