/*
 * A footer-style CheckButton that mirrors MyFormFooterSimpleButton. At runtime it renders through
 * MyFormFooterCheckButtonViewInfo and the "ButtonZetaFooter" element. On creation it disables the
 * focus rectangle, tab stop and focus, forces glyph skinning and applies the dialog button font.
 * The caption is upper-cased unless UpperCase is cleared, and the offsets are exposed through
 * IMyButtonOffsetsProvider.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.Skinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck
{
  [Designer(typeof(MyButtonCustomerDesigner))]
  public class MyFormFooterCheckButton : CheckButton, IMyButtonOffsetsProvider
  {
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Point InternalImageOffset { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Point InternalCaptionOffset { get; set; }

    protected override Padding DefaultMargin
    {
      get { return MySimpleButton.ButtonDefaultMargin; }
    }

    protected override void OnCreateControl()
    {
      base.OnCreateControl();

      // A check button in the footer never shows focus, because the focus rectangle, tab stop and
      // focus are all switched off here.
      this.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;

      this.TabStop = false;
      this.Appearance.Font = ProducerSkinManager.Instance.Common.DialogButtonFont;

      this.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      // The AllowFocus override below turns this into a write of false.
      this.AllowFocus = false;
    }

    protected override BaseStyleControlViewInfo CreateViewInfo()
    {
      if (DesignModeHelper.IsDesignMode)
      {
        return base.CreateViewInfo();
      }
      else
      {
        // Outside design mode, this view info routes painting to
        // MyFormFooterCheckButtonSkinEditorButtonPainter.
        return new MyFormFooterCheckButtonViewInfo(this);
      }
    }

    // Initializes a new instance of the DevExpress.XtraEditors.SimpleButton class.
    public MyFormFooterCheckButton()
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
      // The getter always returns false, and the setter stores false whatever is passed.
      get { return false; }
      set { base.AllowFocus = false; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public DevExpress.Utils.DefaultBoolean AllowGlyphSkinning
    {
      // The getter always returns True, and the setter writes True to the base.
      get { return DevExpress.Utils.DefaultBoolean.True; }
      set { base.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override string Text
    {
      get
      {
        // The caption is transformed only on read, and base.Text holds what was set.
        if (!this.UpperCase)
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
    /// Hidden and not serialized, so the flag stays at its default of true unless code changes it.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public bool UpperCase { get; set; } = true;
  }
}
