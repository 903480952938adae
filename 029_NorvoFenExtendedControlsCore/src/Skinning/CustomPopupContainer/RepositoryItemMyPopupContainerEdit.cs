/*
 * The repository item behind the custom popup container editor. It registers the editor name
 * together with its control and item types. At runtime it creates the view info and hands it the
 * owning editor as the border provider.
 */
using DevExpress.Skins;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer;

[UserRepositoryItem("Register")]
public class RepositoryItemMyPopupContainerEdit : RepositoryItemPopupContainerEdit
{
    internal const string EditorName = "MyPopupContainerEdit";
    
    public override BaseEditViewInfo CreateViewInfo()
    {
        if (DesignModeHelper.IsDesignMode)
            return base.CreateViewInfo();
        
        // OwnerEdit must implement IMyBorderSkinInfoProvider or the cast throws. A null OwnerEdit
        // passes through as a null provider, which gives the default border.
        return new MyPopupContainerEditViewInfo(this, (IMyBorderSkinInfoProvider)OwnerEdit);
    }

    static RepositoryItemMyPopupContainerEdit()
    {
        Register();
    }
    
    public static void Register()
    {
        var provider = new ButtonEditPainter();
        EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName,
            typeof(MyPopupContainerEdit),
            typeof(RepositoryItemMyPopupContainerEdit), 
            typeof(PopupContainerEditViewInfo), 
            provider, true, null));
    }

    public override string EditorTypeName => EditorName;
}
