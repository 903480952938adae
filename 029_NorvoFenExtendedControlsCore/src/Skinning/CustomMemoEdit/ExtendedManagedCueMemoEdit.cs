using System.ComponentModel;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;

/// <summary>
/// A wrapper around <see cref="DevExpress.XtraEditors.MemoEdit"/> which uses customized defaults
/// for the skin of the producer projects.
/// </summary>
public class ExtendedManagedCueMemoEdit : DevExpress.XtraEditors.MemoEdit, ISupportInitialize
{
    public ExtendedManagedCueMemoEdit()
    {
        // The cue text colour is read from the skin in the constructor, in design mode as well.
        this.Properties.NullValuePromptForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.CueTextColor;
    }

    #region ISupportInitialize Members

    /// <inheritdoc />
    public void BeginInit()
    {
    }

    /// <inheritdoc />
    public void EndInit()
    {
    }

    #endregion
}
