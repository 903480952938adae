/*
 * Skin-based editor button painter for spin edits. It passes the skin provider to the base painter
 * and keeps a reference to the owning MySpinEditViewInfo.
 */
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;

#region Class MyButtonEditSkinEditorButtonPainter : SkinEditorButtonPainter
internal sealed class MyButtonEditSkinEditorButtonPainter : SkinEditorButtonPainter
{
    private readonly MySpinEditViewInfo _owner;

    public MyButtonEditSkinEditorButtonPainter(ISkinProvider provider, MySpinEditViewInfo owner)
        : base(provider)
    {
        _owner = owner;
    }
}
#endregion
