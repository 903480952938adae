/*
 * Registers the "MyButtonEdit" editor name with the DevExpress editor registry, linking it to
 * MyButtonEdit, this item type, ButtonEditViewInfo and a ButtonEditPainter. Outside design mode,
 * CreateViewInfo returns a MyButtonEditViewInfo that uses OwnerEdit as its border skin info
 * provider. MyButtonEdit relies on this when it replaces its view info.
 */
using System.ComponentModel;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit
{
    [DevExpress.XtraEditors.Registrator.UserRepositoryItem("Register")]
    public class RepositoryItemMyButtonEdit : RepositoryItemButtonEdit
    {
        internal const string EditorName = "MyButtonEdit";
        public override BaseEditViewInfo CreateViewInfo()
        {
            if (DesignModeHelper.IsDesignMode)
            {
                return base.CreateViewInfo();
            }

            // The explicit cast throws if OwnerEdit does not implement IMyBorderSkinInfoProvider.
            // A null OwnerEdit passes through, and the view info then keeps the base border
            // painter.
            return new MyButtonEditViewInfo(this, (IMyBorderSkinInfoProvider) this.OwnerEdit);
        }

        protected override void OnButtons_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            base.OnButtons_CollectionChanged(sender, e);
            if (!DesignModeHelper.IsDesignMode)
            {
                foreach (var obj in Buttons)
                {
                    _ = (EditorButton)obj;
                }
            }
        }


        static RepositoryItemMyButtonEdit()
        {
            // Register is also called from MyButtonEdit's static constructor, so it can run from
            // either type's first use.
            RepositoryItemMyButtonEdit.Register();
        }

        public static void Register()
        {
            // The registration names ButtonEditViewInfo, but outside design mode this item's
            // CreateViewInfo override still returns MyButtonEditViewInfo.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(RepositoryItemMyButtonEdit.EditorName,
                typeof (MyButtonEdit), typeof (RepositoryItemMyButtonEdit), typeof (ButtonEditViewInfo), 
                new ButtonEditPainter(), true, null));
        }

        public override string EditorTypeName
        {
            get
            {
                return RepositoryItemMyButtonEdit.EditorName;
            }
        }
    }
}
