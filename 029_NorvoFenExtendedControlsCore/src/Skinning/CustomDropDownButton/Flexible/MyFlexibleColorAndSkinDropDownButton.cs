/*
 * Skinned DevExpress drop-down button that hands painting to
 * MyFlexibleColorAndSkinDropDownButtonViewInfo outside design mode. The painters call its virtual
 * hooks for the skin element name, the text color and the focus-rectangle color, so derived
 * buttons can change the look by overriding them. Creating the control forces the skin font, glyph
 * skinning, no tab stop, no built-in focus rectangle and a centered arrow. The caption is
 * upper-cased on read by default.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Flexible;

[Designer(typeof(MyButtonCustomerDesigner))]
public class MyFlexibleColorAndSkinDropDownButton : DropDownButton, IMyButtonOffsetsProvider
{
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  public Point InternalImageOffset { get; set; }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  public Point InternalCaptionOffset { get; set; }

  protected override Padding DefaultMargin => MySimpleButton.ButtonDefaultMargin;

  protected internal virtual string GetSkinElementName() => "Button";

  /// <summary>
  /// The state is ignored here, so the text color is the same in every state.
  /// </summary>
  protected internal virtual Color GetForeColor(ObjectState state) => SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin
    .DialogElementAppearanceInfos.ButtonAppearanceInfos.DialogButtonTextColor;

  /// <summary>
  /// Uses the hover color whenever the Hot flag is set in the state, and the normal color
  /// otherwise.
  /// </summary>
  protected internal virtual Color GetFocusRectangleColor(ObjectState state) => !((Enum) state).HasFlag((Enum) ObjectState.Hot) ? SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin
    .DialogElementAppearanceInfos.ButtonAppearanceInfos.DialogButtonFocusRectangleNormalColor : SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin
    .DialogElementAppearanceInfos.ButtonAppearanceInfos.DialogButtonFocusRectangleHoverColor;

  /// <summary>
  /// Checked by the focus-drawing painters before drawing. It is false by default.
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  public bool WantDrawFocusRectangle { get; set; }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  public bool WantCenterDropDownArrow { get; set; }

  protected override void OnCreateControl()
  {
    base.OnCreateControl();
    this.ShowFocusRectangle = DefaultBoolean.False;
    this.TabStop = false;
    this.Appearance.Font = SkinningConfiguration.ProducerSkinManager.Instance.Common.DialogButtonFont;
    this.AllowGlyphSkinning = DefaultBoolean.True;
    // This overwrites any value set before the control is created.
    this.WantCenterDropDownArrow = true;
  }

  protected override BaseStyleControlViewInfo CreateViewInfo()
  {
    return DesignModeHelper.IsDesignMode ? base.CreateViewInfo() : (BaseStyleControlViewInfo) new MyFlexibleColorAndSkinDropDownButtonViewInfo(this);
  }

  /// <summary>
  /// Reads return MakeUpperIntelligent of the stored text while UpperCase is on. The setter stores
  /// the text unchanged.
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  public override string Text
  {
    get => !this.UpperCase ? base.Text : MySimpleButton.MakeUpperIntelligent(base.Text);
    set => base.Text = value;
  }

  [Browsable(false)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public bool UpperCase { get; set; } = true;
}
