/*
 * Repository item that registers the MyCheckEdit editor under its name and builds
 * MyCheckEditViewInfo for each editor it serves.
 */
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;

[UserRepositoryItem("Register")]
public class RepositoryItemMyCheckEdit : RepositoryItemCheckEdit
{
    internal const string EditorName = "MyCheckEdit";

    public override DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo CreateViewInfo()
    {
        return new MyCheckEditViewInfo(this);
    }

    static RepositoryItemMyCheckEdit()
    {
        Register();
    }

    public static void Register()
    {
        // The registration lists the stock CheckEditViewInfo and CheckEditPainter, while
        // CreateViewInfo on this class returns the custom view info.
        EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(MyCheckEdit),
            typeof(RepositoryItemMyCheckEdit), typeof(DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo),
            new CheckEditPainter(), true, null) { });
    }

    public override string EditorTypeName => EditorName;
}
