/*
 * Skin button painter that AutoWidthHyperLinkEditViewInfo creates outside design mode; it passes
 * its provider and colour lookup unchanged to the base painter.
 */
using System.Drawing;
using DevExpress.Skins;
using DevExpress.XtraEditors.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;

public class AutoWidthHyperLinkEditSkinEditorButtonPainter: SkinEditorButtonPainter
{
    public AutoWidthHyperLinkEditSkinEditorButtonPainter(ISkinProvider provider)
        : base(provider)
    {
    }

    protected override Color GetForeColor(EditorButtonObjectInfoArgs e) => base.GetForeColor(e);
}
