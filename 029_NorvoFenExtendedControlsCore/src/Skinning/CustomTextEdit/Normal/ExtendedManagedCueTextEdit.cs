/*
 * TextEdit that, when constructed, takes its null-value prompt text color from the current skin's
 * text box cue color.
 */
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;

public class ExtendedManagedCueTextEdit : TextEdit
{
    public ExtendedManagedCueTextEdit()
	{
		base.Properties.NullValuePromptForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.CueTextColor;
	}
}
