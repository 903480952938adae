/*
 * A SimpleButton subclass styled from the product skin manager. At runtime it renders through
 * MyFlexibleColorAndSkinButtonViewInfo. It exposes protected internal virtual hooks for the skin
 * element name, text color and focus rectangle color, which MyInDialogButton overrides to restyle
 * it. The button never accepts focus and always reports glyph skinning as on. When the control is
 * created, it takes the dialog button font from the skin manager. The caption is upper-cased
 * through MySimpleButton.MakeUpperIntelligent while UpperCase is true. In design mode the stock
 * DevExpress view info is returned instead.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.Skinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialog;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Flexible
{
  [Designer(typeof(MyButtonCustomerDesigner))]
  public class MyFlexibleColorAndSkinButton : SimpleButton, IMyButtonOffsetsProvider
  {
    // Optimize: Must BE V I R T U A L!  Otherwise DevExpress constructors will call wrong version of the property.
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public virtual Point InternalImageOffset { get; set; }

    // Optimize: Must BE V I R T U A L!  Otherwise DevExpress constructors will call wrong version of the property.
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public virtual Point InternalCaptionOffset { get; set; }

    protected override Padding DefaultMargin
    {
      // All the button variants in these folders return this same shared margin.
      get { return MySimpleButton.ButtonDefaultMargin; }
    }

    protected internal virtual string GetSkinElementName()
    {
      // This is the default element name; MyInDialogButton returns "ButtonZetaInDialog" instead.
      return "Button";
    }

    protected internal virtual Color GetForeColor(ObjectState state)
    {
      // The color does not depend on state here, so every state gets the one dialog button text
      // color of the current skin.
      return ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.ButtonAppearanceInfos.DialogButtonTextColor;
    }

    protected internal virtual Color GetFocusRectangleColor(ObjectState state)
    {
      // Only the Hot flag decides the result. A state without Hot, such as Pressed or Disabled
      // alone, gets the normal color, and Hot combined with any other flag gets the hover color.
      if ((state & ObjectState.Hot) != ObjectState.Hot)
      {
        return ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.ButtonAppearanceInfos.DialogButtonFocusRectangleNormalColor;
      }
      else
      {
        return ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.ButtonAppearanceInfos.DialogButtonFocusRectangleHoverColor;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool WantDrawFocusRectangle { get; set; }

    protected override void OnCreateControl()
    {
      base.OnCreateControl();
      // This assignment resolves to the property declared below, whose setter writes True to the
      // base whatever value is given.
      AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;

      // Runs on creation, so any true value set in the designer or before creation is replaced by
      // false.
      WantDrawFocusRectangle = false;

      // The font set earlier on Appearance is overwritten by the skin manager's common dialog
      // button font.
      Appearance.Font = ProducerSkinManager.Instance.Common.DialogButtonFont;
    }

    protected override BaseStyleControlViewInfo CreateViewInfo()
    {
      // The custom view info is used only outside design mode.
      if (DesignModeHelper.IsDesignMode)
      {
        return base.CreateViewInfo();
      }
      else
      {
        return new MyFlexibleColorAndSkinButtonViewInfo(this);
      }
    }

    // Inizializza una nuova istanza della classe DevExpress.XtraEditors.SimpleButton.
    public MyFlexibleColorAndSkinButton()
    {
    }

    /// <summary>
    /// Ottiene o imposta se un controllo può ricevere lo stato attivo.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override bool AllowFocus
    {
      // The getter always reports false, and the setter discards its value and stores false in the
      // base.
      get { return false; }
      set { base.AllowFocus = false; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public DevExpress.Utils.DefaultBoolean AllowGlyphSkinning
    {
      // The getter always reports True, and the setter ignores its argument.
      get { return DevExpress.Utils.DefaultBoolean.True; }
      set { base.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True; }
    }

    // Summary:
    //     Gets or sets the button's caption.
    //
    // Returns:
    //     A System.String value that represents the button's caption.
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override string Text
    {
      get
      {
        // UpperCase defaults to true, so the getter normally returns the transformed caption. The
        // setter stores the raw text, so base.Text keeps its original casing, and turning
        // UpperCase off shows that casing again.
        if (!UpperCase)
        {
          return base.Text;
        }
        else
        {
          return MySimpleButton.MakeUpperIntelligent(base.Text);
        }
      }
      set
      {
        base.Text = value;
      }
    }

    /// <summary>
    /// The flag is hidden from the property grid and not serialized, so it stays true unless code
    /// changes it.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool UpperCase { get; set; } = true;
  }
}
