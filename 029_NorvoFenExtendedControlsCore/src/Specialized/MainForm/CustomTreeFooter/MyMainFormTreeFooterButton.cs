/*
 * A footer button that names its skin element and takes its text colour for each state from the
 * current skin's in-dialog button text colours.
 */
using System.ComponentModel;
using System.Drawing;

using DevExpress.Utils.Drawing;

using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Flexible;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

using MyColors = NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager;

namespace NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTreeFooter;

[Designer(typeof(MyButtonCustomerDesigner))]
public class MyMainFormTreeFooterButton : MyFlexibleColorAndSkinButton
{
    /// <summary>
    /// The base button uses this fixed element name to find the skin element it draws from.
    /// </summary>
    protected internal override string GetSkinElementName()
    {
        return "ButtonZetaInDialog";
    }


    /// <summary>
    /// The skin is read on every call, and the colour for this state is chosen from the colour sets
    /// by the combo box button painter's static lookup.
    /// </summary>
    protected internal override Color GetForeColor(ObjectState state)
    {
        var colorSets = MyColors.Instance.CurrentSkin.DialogElementAppearanceInfos.ButtonAppearanceInfos.InDialogButtonTextColors;
        return MyComboBoxSkinEditorButtonPainter.GetForeColor(state, colorSets);
    }
}
