/*
 * Check editor whose padding is pinned to zero and whose font and text colors come from the
 * producer skin when the control is created. The static constructor registers the repository item
 * under its editor name before any instance exists. EditorTypeName and Properties tie the control
 * to RepositoryItemMyCheckEdit.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;

[Designer("System.Windows.Forms.Design.ButtonBaseDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
public class MyCheckEdit : CheckEdit
{
    static MyCheckEdit()
    {
        RepositoryItemMyCheckEdit.Register();
    }

    public MyCheckEdit()
    {
        if (!DesignModeHelper.IsDesignMode)
            Padding = new Padding(0, 0, 0, 0);
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new Padding Padding { get => new(0, 0, 0, 0); set => base.Padding = new Padding(0, 0, 0, 0); }

    protected override Padding DefaultMargin => MyTextEdit.DefMargin;

    protected override Padding DefaultPadding => new(0, 0, 0, 0);

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        ViewInfo.Appearance.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;

        var currentSkin = ProducerSkinManager.Instance.CurrentSkin;
        ViewInfo.Appearance.ForeColor = currentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
        // The UseForeColor flags make the assigned colors win over the appearance defaults; the
        // disabled appearance gets its own skin color.
        ViewInfo.Appearance.Options.UseForeColor = true;
        ViewInfo.AppearanceDisabled.ForeColor = currentSkin.DialogElementAppearanceInfos.DisabledTextColor;
        ViewInfo.AppearanceDisabled.Options.UseForeColor = true;
    }

    public override string EditorTypeName => RepositoryItemMyCheckEdit.EditorName;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new RepositoryItemMyCheckEdit Properties => base.Properties as RepositoryItemMyCheckEdit;
}
