/*
 * View info for MySimpleButton whose button painter is always a MySimpleButtonSkinEditorPainter
 * bound to the owner, with no skin provider passed; UpdatePainters runs only after _owner is set.
 */
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;

public class MySimpleButtonViewInfo : SimpleButtonViewInfo
{
    private readonly MySimpleButton _owner;

    public MySimpleButtonViewInfo(MySimpleButton owner) : base(owner)
    {
        _owner = owner;
        UpdatePainters();
    }

    protected override EditorButtonPainter GetButtonPainter()
    {
        return new MySimpleButtonSkinEditorPainter(null, _owner);
    }
}
