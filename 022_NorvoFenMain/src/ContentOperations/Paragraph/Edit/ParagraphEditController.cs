/*
 * Decides whether a paragraph may be edited and, if so, shows its edit dialog through the owner's
 * modal service while holding an Edit access check on the paragraph's page. Editing is possible
 * when the paragraph or its container has an article style, or when the project layout allows
 * paragraph CSS, container CSS or containers. It can additionally require ACL permission.
 * EditParagraph reports true only when the dialog closes without being cancelled.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Paragraphs.Edit;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.UI.MessageBoxes;
using Blazored.Modal.Services;


namespace NorvoFen.Main.ContentOperations.Paragraph.Edit
{
    internal sealed class ParagraphEditController
    {
        private readonly MainIndex _owner;

        public ParagraphEditController(MainIndex owner)
        {
            this._owner = owner;
        }
        
        public async Task<bool> EditParagraph(WebParagraph paragraph)
        {
            if (paragraph == null)
            {
                return false;
            }

            // The ACL check is always requested on this path, so a paragraph the user may not edit
            // gets the information message instead of the dialog.
            var dr = await doEditParagraph(paragraph, true);
            return (dr == DialogResult.OK);
        }

        public static bool CanEditParagraph(WebParagraph paragraph, bool checkAcl)
        {
            if (paragraph == null)
            {
                return false; }

            // Example: with no article style on either level and a layout configuration where only
            // CanContainer is true, the property pattern matches and can is true. A null layout or
            // a null configuration makes that part false.
            var can = (((IDynamicDialogPartProvider)paragraph).ArticleStyle != null || ((IDynamicDialogPartProvider)paragraph.Container)?.ArticleStyle != null)
                      || (paragraph.WebProject.GetLayout()?.Configuration is
                          { CanParagraphCss: true } or { CanContainerCss: true } or { CanContainer: true });
            // The ACL question is asked only when the style or layout test already passed. It uses
            // the host's current project, not paragraph.WebProject.
            if (can && checkAcl)
            {
                can = NorvoFen.Main.AppHost.MainHost.Instance.Project.AccessControlCentral.Can(AccessOperation.Edit, paragraph);
            }
            
            return can;
        }

        private async Task<DialogResult> doEditParagraph(WebParagraph paragraph, bool checkAcl)
        {
            if (CanEditParagraph(paragraph, checkAcl))
            {
                // The page-level access check is held for as long as the dialog is open, since the
                // await happens inside the using block.
                using (NorvoFen.Main.AppHost.MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit,
                     paragraph.Page))
                {
                    var resultDialog = await ParagraphEditComponentHelper.ShowParagraphEditComponent(_owner.Modal, paragraph);
                    // Any non-cancelled close of the dialog counts as OK.
                    var dr = resultDialog.Cancelled ? DialogResult.Cancel : DialogResult.OK;
                    return dr;
                }
            }
            else
            {
                // A paragraph that cannot be edited produces an information box and a Cancel
                // result, so EditParagraph returns false.
                NorvoFen.Main.AppHost.MainHost.Instance.MessageBoxShow(MainHost.GetIntelligentActiveForm(), "Diese Reihe kann nicht bearbeitet werden.",
                    RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            
            return DialogResult.Cancel;
        }
    }
}
