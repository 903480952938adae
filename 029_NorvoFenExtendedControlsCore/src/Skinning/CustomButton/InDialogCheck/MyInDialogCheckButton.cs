/*
 * A CheckButton for use inside dialogs. Unlike the footer check button, it keeps focus and tab
 * stop and uses the dialog normal control font. Its focus rectangle is governed by
 * WantDrawFocusRectangle, which MyInDialogCheckButtonSkinEditorButtonPainter reads. Glyph skinning
 * is enabled in the constructor only outside design mode. At runtime it renders through
 * MyInDialogCheckButtonViewInfo.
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
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck
{
  [Designer(typeof(MyButtonCustomerDesigner))]
  public class MyInDialogCheckButton : CheckButton
  {
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool UpperCase { get; set; } = true;

    protected override Padding DefaultMargin
    {
      // The margin is shared with the other button variants.
      get { return MySimpleButton.ButtonDefaultMargin; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool WantDrawFocusRectangle { get; set; }

    protected override void OnCreateControl()
    {
      base.OnCreateControl();
      
      // The painter draws a focus rectangle only while this is true, so after creation it stays
      // off until code sets it again.
      WantDrawFocusRectangle = false;

      // This uses the normal control font, not the dialog button font the other variants use.
      Appearance.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
    }

    protected override BaseStyleControlViewInfo CreateViewInfo()
    {
      if (DesignModeHelper.IsDesignMode)
      {
        return base.CreateViewInfo();
      }
      else
      {
        // In design mode the base view info is returned.
        return new MyInDialogCheckButtonViewInfo(this);
      }
    }

    // Initializes a new instance of the DevExpress.XtraEditors.SimpleButton class.
    public MyInDialogCheckButton()
    {
      // This class does not hide AllowGlyphSkinning, so the base property is set directly, and
      // only at runtime.
      if (!DesignModeHelper.IsDesignMode)
      {
        AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      }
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
        // UpperCase defaults to true, so reads normally return the transformed caption, while the
        // setter keeps the raw text.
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
