/*
 * Repository item for an auto-width hyperlink editor. Register adds an EditorClassInfo under the
 * name AutoWidthHyperLinkEdit, linking the editor, this item, its view info and a stock hyperlink
 * painter. EditorTypeName returns that same name. Outside the designer CreateViewInfo returns the
 * auto-width view info; in the designer it returns the base one.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit
{
    /// <summary>
    /// The attribute names the static Register method.
    /// </summary>
    [UserRepositoryItem("Register")]
    public class RepositoryItemAutoWidthHyperLinkEdit : RepositoryItemHyperLinkEdit
    {
        #region PUBLIC METHODS
        public override BaseEditViewInfo CreateViewInfo()
        {
            if(DesignModeHelper.IsDesignMode)
            {
                return base.CreateViewInfo();
            }
            else
            {
                return new AutoWidthHyperLinkEditViewInfo(this);
            }
        }

        public static void Register()
        {
            {
                var editorClassInfo = new EditorClassInfo(EditorName, typeof(AutoWidthHyperLinkEdit),
                    typeof(RepositoryItemAutoWidthHyperLinkEdit), typeof(AutoWidthHyperLinkEditViewInfo),
                    new HyperLinkEditPainter(), true, null);
                EditorRegistrationInfo.Default.Editors.Add(editorClassInfo);
            }
        }
        #endregion
        #region PUBLIC PROPERTIES
        public override string EditorTypeName
        {
            get {return EditorName;}
        }
        #endregion


        #region FIELDS
        internal const string EditorName = "AutoWidthHyperLinkEdit";
        #endregion
    }
}
