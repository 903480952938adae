/*
 * Decides whether a paragraph column may be edited and shows its edit dialog, refreshing an
 * article list owner after a confirmed edit. Editing needs either an article style or a layout
 * that allows column CSS, plus, when asked, edit rights on the column. When this fails, an
 * information message is shown and the result is Cancel.
 */
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.ParagraphColumns;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.Main.PageContent.ColumnView.Implementation;

namespace NorvoFen.Main.Main.ContentOperations.ParagraphColumn.Edit
{
    internal sealed class ParagraphColumnEditController
    {
        private IUpdateUI _owner;

        public ParagraphColumnEditController(IUpdateUI owner)
        {
            _owner = owner;
        }

        public bool EditParagraphColumn(WebParagraphColumn paragraphColumn)
        {
            bool wasOk = DoEditParagraphColumn(paragraphColumn, true) == DialogResult.OK;
            // An owner is refilled only if it is an AreaArticleListUserControl, and only after OK.
            if (wasOk && _owner is AreaArticleListUserControl a)
                a.Refill(null, true);
            return wasOk;
        }

        public static bool CanEditParagraphColumn(WebParagraphColumn paragraphColumn, bool checkAcl)
        {
            if (paragraphColumn == null)
                return false;

            // Example: with ArticleStyle null and a project without layout, GetLayout returns
            // null, the comparison with true yields false and the column cannot be edited; a
            // non-null style alone is enough.
            bool success = ((IDynamicDialogPartProvider)paragraphColumn).ArticleStyle != null || paragraphColumn.WebProject?.GetLayout(false)?.Configuration.CanParagraphColumnCss == true;
            // The ACL check runs only after the style test passes, against the main host's current
            // project rather than the column's own project.
            if (success && checkAcl)
                return MainHost.Instance.Project.AccessControlCentral.Can(AccessOperation.Edit, paragraphColumn);
            return success;
        }

        private static DialogResult DoEditParagraphColumn(WebParagraphColumn paragraphColumn, bool checkAcl)
        {
            if (CanEditParagraphColumn(paragraphColumn, checkAcl))
            {
                // While the dialog is open, an edit access scope is held on the column's page, not
                // on the column.
                using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, paragraphColumn.Page))
                {
                    System.Windows.Forms.Control intelligentActiveForm = MainHost.GetIntelligentActiveForm();
                    using (var form = new ParagraphColumnEditForm())
                    {
                        form.Initialize(paragraphColumn);
                        return form.DoShowDialog(intelligentActiveForm);
                    }
                }
            }

            MainHost.Instance?.MessageBoxShow(MainHost.GetIntelligentActiveForm(), "Diese Spalte kann nicht bearbeitet werden.", RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return DialogResult.Cancel;
        }
    }
}
