/*
 * Hyperlink edit view info that fixes the horizontal image indent at 4 pixels. Outside design mode
 * it draws editor buttons with AutoWidthHyperLinkEditSkinEditorButtonPainter. In the designer it
 * keeps the base painter, so the form designer never reaches the custom painter. Mask box layout,
 * the vertical indent and the per-button painter lookup all go straight to the base class.
 */
using System.Drawing;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;

public class AutoWidthHyperLinkEditViewInfo: HyperLinkEditViewInfo
{
    internal const int MyTextSideIndent = 0;

    public AutoWidthHyperLinkEditViewInfo(RepositoryItem item)
        : base(item)
    {
    }

    public override int HorzImageIndent => 4;

    protected override EditorButtonPainter CreateButtonPainter() => DesignModeHelper.IsDesignMode ? base.CreateButtonPainter() : new AutoWidthHyperLinkEditSkinEditorButtonPainter(null);

    public override int VertImageIndent => base.VertImageIndent;

    protected override Rectangle CalcMaskBoxRect(Rectangle content, ref Rectangle rect)
    {
        content.Location = new Point(content.Location.X, content.Location.Y);
        content.Width = content.Width;
        return base.CalcMaskBoxRect(content, ref rect);
    }

    public override ObjectPainter GetButtonPainter(EditorButtonObjectInfoArgs e) => base.GetButtonPainter(e);
}
