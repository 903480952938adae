/*
 * View info for MyCheckEdit that sets a DPI-scaled gap of 8 between glyph and text, uses
 * MyCheckEditPainter outside design mode and turns the focus rectangle off by default.
 */
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;

public class MyCheckEditViewInfo : CheckEditViewInfo
{
    public MyCheckEditViewInfo(RepositoryItem item) : base(item)
    {
    }

    protected override BaseCheckObjectInfoArgs CreateCheckArgs()
    {
        var info = base.CreateCheckArgs();
        info.TextGlyphIndent = HighDpiFormCalculationHelper.CalculateDpiAwareSize(OwnerControl, 8);
        return info;
    }

    protected override BaseCheckObjectPainter CreateCheckPainter()
    {
        if (DesignModeHelper.IsDesignMode)
            return base.CreateCheckPainter();
        return new MyCheckEditPainter(LookAndFeel.ActiveLookAndFeel, OwnerControl);
    }

    public override bool DefaultAllowDrawFocusRect => false;

    protected override void CalcContentRect(Rectangle bounds)
    {
        base.CalcContentRect(bounds);
        // When focus drawing is enabled anyway, the content grows by the focus line thickness on
        // each side; with a thickness of 1, a width of 100 becomes 102.
        if (AllowDrawFocusRect)
            fContentRect.Inflate(FocusRectThin, FocusRectThin);
    }
}
