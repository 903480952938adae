/*
 * Dialog-style drop-down button built on MyFlexibleColorAndSkinDropDownButton. It supplies its own
 * skin element name, a state-dependent text colour from the current skin's in-dialog colour set,
 * and upper-cased display text.
 */
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Flexible;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.InDialog;

[Designer(typeof(MyButtonCustomerDesigner))]
public class MyInDialogDropDownButton : MyFlexibleColorAndSkinDropDownButton
{
    protected internal override string GetSkinElementName() { return "ButtonZetaInDialog"; }

    /// <summary>
    /// The colour set is read from the current skin on every call, so the colour follows skin
    /// changes; MyComboBoxSkinEditorButtonPainter.GetForeColor maps the state to a colour in that
    /// set.
    /// </summary>
    protected internal override Color GetForeColor(ObjectState state)
    {
        ColorSet colorSet = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.ButtonAppearanceInfos.InDialogButtonTextColors;
        return MyComboBoxSkinEditorButtonPainter.GetForeColor(state, colorSet);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override string Text
    {
        // UpperCase comes from the base class. The setter stores the raw text, so only reads are
        // upper-cased.
        get
        {
            if (UpperCase == false) { return base.Text; }
            return MySimpleButton.MakeUpperIntelligent(base.Text);
        }
        set
        {
            base.Text = value;
        }
    }
}
