/*
 * A DevExpress combo box whose empty-value prompt text uses the current skin's text-box cue color,
 * read once at construction.
 */
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;

public class ExtendedManagedCueComboBoxEdit : ComboBoxEdit
{
  public ExtendedManagedCueComboBoxEdit()
  {
    this.Properties.NullValuePromptForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.CueTextColor;
  }
}
