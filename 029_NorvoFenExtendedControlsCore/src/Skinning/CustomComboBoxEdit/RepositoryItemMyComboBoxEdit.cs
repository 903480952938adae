using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;

/// <summary>
/// Repository item of <see cref="MyComboBoxEdit"/>: the skinned drop-down button and border view
/// info at run time.
/// </summary>
[UserRepositoryItem("Register")]
public class RepositoryItemMyComboBoxEdit : RepositoryItemComboBox
{
    internal const string EditorName = "MyComboBoxEdit";

    static RepositoryItemMyComboBoxEdit()
    {
        Register();
    }

    public override BaseEditViewInfo CreateViewInfo()
    {
        if (DesignModeHelper.IsDesignMode)
            return base.CreateViewInfo();
        // An owner that is no IMyBorderSkinInfoProvider (or none yet) gets the stock border.
        return new MyPopupContainerEditViewInfo(this, OwnerEdit as IMyBorderSkinInfoProvider);
    }

    /// <summary>An item shows the value of the owner's DisplayMember property, when it names one.</summary>
    public override string GetDisplayText(object editValue)
    {
        var text = (OwnerEdit as MyComboBoxEdit)?.GetDisplayMemberText(editValue);
        return text == null ? base.GetDisplayText(editValue) : RaiseCustomDisplayText(editValue, text);
    }

    public static void Register()
    {
        EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(MyComboBoxEdit),
            typeof(RepositoryItemMyComboBoxEdit), typeof(ComboBoxViewInfo),
            new ButtonEditPainter(), true, null));
    }

    public override string EditorTypeName => EditorName;
}
