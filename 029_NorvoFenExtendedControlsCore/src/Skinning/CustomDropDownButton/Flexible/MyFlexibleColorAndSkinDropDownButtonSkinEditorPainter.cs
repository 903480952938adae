/*
 * Skin editor button painter created by MyFlexibleColorAndSkinDropDownButtonViewInfo. It resolves
 * the button's skin element and arrow glyph from names the owner supplies, sizes the arrow from
 * that glyph, tints it with the owner's state color and can center it. Focus rectangles follow the
 * owner's flag and color.
 */
using System.Drawing;
using System.Drawing.Imaging;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.General;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Flexible;

public class MyFlexibleColorAndSkinDropDownButtonSkinEditorPainter : SkinEditorButtonPainter
{
  private readonly MyFlexibleColorAndSkinDropDownButton _owner;

  public MyFlexibleColorAndSkinDropDownButtonSkinEditorPainter(
    ISkinProvider provider,
    MyFlexibleColorAndSkinDropDownButton owner)
    : base(provider)
  {
    this._owner = owner;
  }

  protected override Color GetForeColor(EditorButtonObjectInfoArgs e)
  {
    ObjectState state = this._owner.GetViewInfo().State;
    return this._owner.GetForeColor(state);
  }

  protected override void DrawFocusRect(EditorButtonObjectInfoArgs e, Rectangle rect)
  {
    MyFlexibleColorAndSkinDropDownButton owner = this._owner;
    if (owner == null || !owner.WantDrawFocusRectangle)
      return;
    ObjectState state = this._owner.GetViewInfo().State;
    Color controlColor = this._owner.GetFocusRectangleColor(state);
    using (SafeForcedXPaintDpiChange.Create(e.Cache))
      e.Paint.DrawFocusRectangle(e.Graphics, rect, controlColor, Color.Empty);
  }

  /// <summary>
  /// Outside design mode the kind is ignored, and the owner's element is taken from the common skin
  /// of the default look and feel, not from this painter's provider.
  /// </summary>
  protected override SkinElement GetSkinElement(
    EditorButtonObjectInfoArgs e,
    ButtonPredefines kind)
  {
    if (DesignModeHelper.IsDesignMode)
      return base.GetSkinElement(e, kind);
    string skinElementName = this._owner.GetSkinElementName();
    ISkinProvider provider = UserLookAndFeel.Default.ActiveLookAndFeel;
    return CommonSkins.GetSkin(provider)[skinElementName];
  }

  /// <summary>
  /// The DrawDropDownArrow flag is read by reflection, and only when it is set does the size come
  /// from the owner's glyph.
  /// </summary>
  protected override Size CalcDropDownArrowSize(EditorButtonObjectInfoArgs e)
  {
    return !ReflectionHelpers.GetProperty<bool>((object) e, "DrawDropDownArrow") ? base.CalcDropDownArrowSize(e) : this.MyCalcDropDownArrowSizeCore(e);
  }

  /// <summary>
  /// Tries the owner's element name followed by SkinDropDownButton2 first, then the common
  /// SkinDropDownButton2 element.
  /// </summary>
  private SkinGlyph MyGetDropDownArrowGlyph()
  {
    SkinElement skinElement = CommonSkins.GetSkin(this.Provider)[this._owner.GetSkinElementName() + CommonSkins.SkinDropDownButton2];
    return skinElement != null ? skinElement.Glyph : CommonSkins.GetSkin(this.Provider)[CommonSkins.SkinDropDownButton2].Glyph;
  }

  private Size MyCalcDropDownArrowSizeCore(EditorButtonObjectInfoArgs ee)
  {
    SkinGlyph arrowGlyph = this.MyGetDropDownArrowGlyph();
    return arrowGlyph == null ? Size.Empty : arrowGlyph.GetImageBounds(this.CalcDropDownArrowGlyphIndex(ee.State)).Size;
  }

  protected override void DrawDropDownArrow(
    EditorButtonObjectInfoArgs ee,
    Rectangle dropDownArrowRect)
  {
    SkinGlyph arrowGlyph = this.MyGetDropDownArrowGlyph();
    if (arrowGlyph == null)
      return;
    ImageAttributes attr = ImageColorizer.GetColoredAttributes(this.GetForeColor(ee));
    Image image = arrowGlyph.GetImages().Images[this.CalcDropDownArrowGlyphIndex(ee.State)];
    // The offsets use the incoming rectangle's size, but the new rectangle takes the glyph size.
    // For example, a 100x30 button at the origin with a 10x6 incoming rectangle puts the arrow at
    // (45, 12).
    if (this._owner.WantCenterDropDownArrow)
    {
      Size dropDownArrowSize = this.CalcDropDownArrowSize(ee);
      Rectangle buttonBounds = this.GetObjectClientRectangle((ObjectInfoArgs) ee);
      dropDownArrowRect = new Rectangle(buttonBounds.X + (buttonBounds.Width - dropDownArrowRect.Width) / 2, buttonBounds.Y + (buttonBounds.Height - dropDownArrowRect.Height) / 2, dropDownArrowSize.Width, dropDownArrowSize.Height);
    }
    // The whole glyph image is scaled into the rectangle and tinted by the state fore color.
    ee.Graphics.DrawImage(image, dropDownArrowRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attr);
  }
}
