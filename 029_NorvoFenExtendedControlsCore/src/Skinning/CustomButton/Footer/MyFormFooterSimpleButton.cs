/*
 * A footer-style SimpleButton. At runtime it renders through MyFormFooterSimpleButtonViewInfo,
 * which supplies the "ButtonZetaFooter" skin element and the footer painter. On creation it turns
 * off the focus rectangle, tab stop and focus, forces glyph skinning and applies the skin
 * manager's dialog button font. The caption is upper-cased with
 * MySimpleButton.MakeUpperIntelligent while the hidden UpperCase flag is true, and base.Text keeps
 * the raw value.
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

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer
{
  /// <summary>
  /// Esegue il rendering di un pulsante standard di Windows.
  /// </summary>
  [Designer(typeof(MyButtonCustomerDesigner))]
  public class MyFormFooterSimpleButton : SimpleButton, IMyButtonOffsetsProvider
  {
    /// <summary>
    /// These are auto-properties read through IMyButtonOffsetsProvider, and unlike the flexible
    /// button they are not virtual.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Point InternalImageOffset { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Point InternalCaptionOffset { get; set; }

    /// <summary>
    /// Hidden from the designer and not serialized, so the flag stays true unless code clears it.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public bool UpperCase { get; set; } = true;

    protected override Padding DefaultMargin
    {
      get { return MySimpleButton.ButtonDefaultMargin; }
    }

    protected override void OnCreateControl()
    {
      base.OnCreateControl();

      // Together with TabStop and AllowFocus below, this leaves the footer button with no keyboard
      // focus cue and no place in the tab order.
      this.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;

      this.TabStop = false;
      Appearance.Font = ProducerSkinManager.Instance.Common.DialogButtonFont;

      this.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      // This goes through the override below, which stores false whatever is assigned.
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
        // Only at runtime is the footer view info installed; design mode gets the base view info.
        return new MyFormFooterSimpleButtonViewInfo(this);
      }
    }

    // Inizializza una nuova istanza della classe DevExpress.XtraEditors.SimpleButton.
    public MyFormFooterSimpleButton()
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
      // The getter always returns false, and the setter forces false into the base.
      get { return false; }
      set { base.AllowFocus = false; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public DevExpress.Utils.DefaultBoolean AllowGlyphSkinning
    {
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
        // With UpperCase true, which is the default, the stored caption is returned transformed,
        // while the setter keeps the untransformed text.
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
  }
}
