/*
 * Skin drop-down button painter that colors text from the owning button's current state. Its empty
 * DrawFocusRect means it never draws a focus rectangle, whatever WantDrawFocusRectangle says.
 */
using System.Drawing;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Flexible;

public class MyFlexibleColorAndSkinSkinDropDownButtonPainter : SkinDropDownButtonPainter
{
  private readonly MyFlexibleColorAndSkinDropDownButton _owner;

  public MyFlexibleColorAndSkinSkinDropDownButtonPainter(
    ISkinProvider lookAndFeel,
    MyFlexibleColorAndSkinDropDownButton ownerControl)
    : base(lookAndFeel)
  {
    this._owner = ownerControl;
  }

  protected override Color GetForeColor(EditorButtonObjectInfoArgs e)
  {
    ObjectState state = this._owner.GetViewInfo().State;
    return this._owner.GetForeColor(state);
  }

  protected override void DrawFocusRect(EditorButtonObjectInfoArgs e, Rectangle rect)
  {
  }
}
