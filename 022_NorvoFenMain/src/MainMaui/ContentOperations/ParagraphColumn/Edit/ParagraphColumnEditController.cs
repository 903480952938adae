/*
 * Opens the paragraph column edit dialog when the column may be edited, and refreshes the owning
 * article list after an OK. CanEditParagraphColumn decides whether editing is allowed.
 * doEditParagraphColumn shows either the dialog or an information message, and EditParagraphColumn
 * turns the dialog result into a bool.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.Main.PageContent.ParagraphColumns;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Edit;

internal sealed class ParagraphColumnEditController
{
    private readonly IUpdateUI _owner;

    public ParagraphColumnEditController(IUpdateUI owner)
    {
        _owner = owner;
    }

    public async Task<bool> EditParagraphColumn(WebParagraphColumn paragraphColumn)
    {
        // The ACL is always checked here. On OK the owner is refilled only if it is an
        // AreaArticleListUserControl; other owners are left as they are.
        bool ret = await doEditParagraphColumn(paragraphColumn, true) == DialogResult.OK;
        if (ret)
        {
            (_owner as AreaArticleListUserControl)?.Refill(null, true);
        }

        return ret;
    }

    public static bool CanEditParagraphColumn(WebParagraphColumn paragraphColumn, bool checkAcl)
    {
        if (paragraphColumn == null)
        {
            return false;
        }

        // The column is editable when it has an article style or the project's layout allows
        // column CSS. A missing project or layout yields false through GetValueOrDefault.
        bool ret = ((IDynamicDialogPartProvider)paragraphColumn).ArticleStyle != null || (paragraphColumn.WebProject?.GetLayout(false)?.Configuration.CanParagraphColumnCss).GetValueOrDefault();
        if (ret && checkAcl)
        {
            // The ACL check uses the host's current project, not the column's WebProject.
            ret = MainHost.Instance.Project.AccessControlCentral.Can(AccessOperation.Edit, paragraphColumn);
        }

        return ret;
    }

    private static async Task<DialogResult> doEditParagraphColumn(WebParagraphColumn paragraphColumn, bool checkAcl)
    {
        if (CanEditParagraphColumn(paragraphColumn, checkAcl))
        {
            // The page edit check wraps both the form's initialization and the modal dialog.
            using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, paragraphColumn.Page))
            {
                var owner = MainHost.GetIntelligentActiveForm();
                using (var form = new ParagraphColumnEditForm())
                {
                    await form.Initialize(paragraphColumn);
                    return form.DoShowDialog(owner);
                }
            }
        }

        // Reached when the column cannot be edited; returning Cancel makes EditParagraphColumn
        // return false.
        MainHost.Instance.MessageBoxShow(MainHost.GetIntelligentActiveForm(), "Diese Spalte kann nicht bearbeitet werden.", RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        return DialogResult.Cancel;
    }
}
