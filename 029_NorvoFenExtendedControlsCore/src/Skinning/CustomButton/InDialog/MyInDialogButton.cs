/*
 * An in-dialog variant of the flexible button. It overrides only the skin element name, to
 * "ButtonZetaInDialog", and the text color, which now depends on state through the
 * InDialogButtonTextColors set. Focus, font, glyph skinning and caption upper-casing are inherited
 * from MyFlexibleColorAndSkinButton.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Flexible;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialog
{
  // Summary:
  //     Represents a standard Windows Button control.
  //
  // Summary:
  //     Represents a standard Button control.
  [Designer(typeof(MyButtonCustomerDesigner))]
  public class MyInDialogButton : MyFlexibleColorAndSkinButton
  {
    protected internal override string GetSkinElementName()
    {
      return "ButtonZetaInDialog";
    }

    protected internal override Color GetForeColor(ObjectState state)
    {
      NorvoFen.ExtendedControls.Core.SkinningConfiguration.ColorSet inDialogButtonTextColors = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.ButtonAppearanceInfos.InDialogButtonTextColors;
      // The state-to-color mapping lives in the combo box painter, and
      // MyInDialogCheckButtonSkinEditorButtonPainter uses it with the same color set.
      return Skinning.CustomComboBoxEdit.MyComboBoxSkinEditorButtonPainter.GetForeColor(state, inDialogButtonTextColors);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override string Text
    {
      get
      {
        // base.UpperCase is the inherited hidden flag, so the result matches the inherited getter.
        if (!base.UpperCase)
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
