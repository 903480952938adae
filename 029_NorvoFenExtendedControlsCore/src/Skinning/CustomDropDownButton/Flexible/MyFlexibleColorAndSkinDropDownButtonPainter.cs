/*
 * Drop-down button painter that takes text and focus-rectangle colors from the owning button's
 * current view-info state, not from the drawing arguments.
 */
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Flexible;

public class MyFlexibleColorAndSkinDropDownButtonPainter : DropDownButtonPainter
{
  private readonly MyFlexibleColorAndSkinDropDownButton _owner;

  public MyFlexibleColorAndSkinDropDownButtonPainter(
    EditorButtonPainter getPainter,
    MyFlexibleColorAndSkinDropDownButton owner)
    : base(getPainter)
  {
    this._owner = owner;
  }

  protected override Color GetForeColor(EditorButtonObjectInfoArgs e)
  {
    ObjectState state = this._owner.GetViewInfo().State;
    return this._owner.GetForeColor(state);
  }

  /// <summary>
  /// Draws nothing when there is no owner or WantDrawFocusRectangle is off. Otherwise the rectangle
  /// is drawn with an empty back color inside a SafeForcedXPaintDpiChange scope.
  /// </summary>
  protected override void DrawFocusRect(EditorButtonObjectInfoArgs e, Rectangle rect)
  {
    MyFlexibleColorAndSkinDropDownButton owner = this._owner;
    if (owner == null || !owner.WantDrawFocusRectangle)
      return;
    ObjectState? state = this._owner?.GetViewInfo().State;
    Color controlColor = this._owner.GetFocusRectangleColor(state.GetValueOrDefault());
    using (SafeForcedXPaintDpiChange.Create(e.Cache))
      e.Paint.DrawFocusRectangle(e.Graphics, rect, controlColor, Color.Empty);
  }
}
