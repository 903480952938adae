/*
 * Skinned check painter that moves the caption rectangle computed by the base painter vertically
 * by a small amount scaled to the owner control's DPI.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;

public class MyCheckEditPainter : SkinCheckObjectPainter
{
    /// <summary>
    /// The value is negative, so the caption moves up; the helper scales it for the owner control
    /// before it is added to Y.
    /// </summary>
    public const int CaptionAddY = -1;
    private readonly BaseControl _ownerControl;

    public MyCheckEditPainter(ISkinProvider provider, BaseControl ownerControl) : base(provider)
    {
        _ownerControl = ownerControl;
    }

    protected override Rectangle CalcCaptionRect(BaseCheckObjectInfoArgs ee, Rectangle bounds, Rectangle caption,
        Rectangle glyph)
    {
        var rect = base.CalcCaptionRect(ee, bounds, caption, glyph);
        rect.Y += HighDpiFormCalculationHelper.CalculateDpiAwareSize(_ownerControl, CaptionAddY);
        return rect;
    }
}
