/*
 * ButtonEdit whose null-value prompt color is taken from the current skin's text box cue color,
 * read once when the editor is constructed.
 */
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit
{
    public class ExtendedManagedCueButtonEdit : ButtonEdit
    {
        public ExtendedManagedCueButtonEdit()
        {
            Properties.NullValuePromptForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.CueTextColor;
        }
    }
}
