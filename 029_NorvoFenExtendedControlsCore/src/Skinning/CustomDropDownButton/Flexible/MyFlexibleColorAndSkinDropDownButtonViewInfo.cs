/*
 * View info for MyFlexibleColorAndSkinDropDownButton that builds its button painter from the owner
 * control's look and feel. The owner control is cast, so it must be that button type.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Flexible;

public class MyFlexibleColorAndSkinDropDownButtonViewInfo : DropDownButtonViewInfo
{
  private readonly MyFlexibleColorAndSkinDropDownButton _owner;

  public MyFlexibleColorAndSkinDropDownButtonViewInfo(MyFlexibleColorAndSkinDropDownButton owner)
    : base((DropDownButton) owner)
  {
    this._owner = owner;
  }

  protected override EditorButtonPainter GetButtonPainter()
  {
    return (EditorButtonPainter) new MyFlexibleColorAndSkinDropDownButtonSkinEditorPainter(this.OwnerControl.LookAndFeel, (MyFlexibleColorAndSkinDropDownButton) this.OwnerControl);
  }
}
