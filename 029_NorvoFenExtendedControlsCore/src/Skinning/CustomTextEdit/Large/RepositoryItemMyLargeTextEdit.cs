/*
 * Repository item that registers the "MyLargeTextEdit" editor with DevExpress. At runtime it
 * creates MyLargeTextEditViewInfo with the owning edit as the border skin provider.
 */
using DevExpress.XtraEditors.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Large;

[UserRepositoryItem("Register")]
public class RepositoryItemMyLargeTextEdit : RepositoryItemTextEdit
{
    internal const string EditorName = "MyLargeTextEdit";

    public override BaseEditViewInfo CreateViewInfo()
    {
        if (DesignModeHelper.IsDesignMode) return base.CreateViewInfo();

        // A null OwnerEdit reaches the view info as null, which treats it as having no border
        // provider and keeps the base painter.
        return new MyLargeTextEditViewInfo(this, (IMyBorderSkinInfoProvider)OwnerEdit);
    }

    static RepositoryItemMyLargeTextEdit()
    {
        // Both this static constructor and MyLargeTextEdit's call Register, so whichever type is
        // used first triggers registration.
        Register();
    }

    public static void Register()
    {
        EditorRegistrationInfo.Default.Editors.Add(
            new EditorClassInfo(EditorName,
                typeof(MyLargeTextEdit),
                typeof(RepositoryItemMyLargeTextEdit),
                typeof(TextEditViewInfo),
                new TextEditPainter(),
                true));
    }

    public override string EditorTypeName => EditorName;
}
