/*
 * Repository item for MyCheckedComboBoxEdit. Outside design mode it builds the popup container
 * view info with the owner edit as its border skin provider, and it registers the editor under its
 * name.
 */
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomCheckedComboBoxEdit;

[UserRepositoryItem("Register")]
public class RepositoryItemMyCheckedComboBoxEdit : RepositoryItemCheckedComboBoxEdit
{
    internal const string EditorName = "MyCheckedComboBoxEdit";

    public override BaseEditViewInfo CreateViewInfo()
    {
        if (DesignModeHelper.IsDesignMode)
            return base.CreateViewInfo();
        // The cast requires OwnerEdit to implement IMyBorderSkinInfoProvider, as
        // MyCheckedComboBoxEdit does. Any other owner type throws InvalidCastException, and a null
        // owner passes null through.
        return new MyPopupContainerEditViewInfo(this, (IMyBorderSkinInfoProvider)OwnerEdit);
    }

    public static void Register()
    {
        EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(MyCheckedComboBoxEdit),
            typeof(RepositoryItemMyCheckedComboBoxEdit), typeof(PopupContainerEditViewInfo),
            new ButtonEditPainter(), true, null));
    }

    public override string EditorTypeName => EditorName;
}
