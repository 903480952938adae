/*
 * Opens the page values dialog for a web page and reports whether the user confirmed it with OK. A
 * page without an article style is turned away with an information message and counts as
 * cancelled. Otherwise an edit access scope is held on the page while the dialog is initialised
 * and shown modally over the active form.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.EditValues;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Main.ContentOperations.Page.Edit
{
    internal sealed class PageEditController
    {
        private readonly IUpdateUI _owner;

        public PageEditController(IUpdateUI owner)
        {
            _owner = owner;
        }

        public async Task<bool> EditPageValues(WebPage page)
        {
            // Only DialogResult.OK counts as success, so Cancel, including the refusal for a page
            // without an article style, yields false.
            bool wasOk = await DoEditPageValues(page) == System.Windows.Forms.DialogResult.OK;
            return wasOk;
        }

        private static async Task<System.Windows.Forms.DialogResult> DoEditPageValues(WebPage page)
        {
            if (((IDynamicDialogPartProvider)page).ArticleStyle == null)
            {
                MainHost.Instance?.MessageBoxShow(MainHost.GetIntelligentActiveForm(), "Diese Seite kann nicht bearbeitet werden.", RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return DialogResult.Cancel;
            }
            else
            {
                using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, page))
                {
                    System.Windows.Forms.Control intelligentActiveForm = MainHost.GetIntelligentActiveForm();
                    using (var form = new PageValuesEditForm())
                    {
                        // Initialize is awaited before the dialog is shown, so its initialisation
                        // has finished before the dialog opens.
                        await form.Initialize(page);
                        form.CheckApplyBorder();
                        return form.DoShowDialog(intelligentActiveForm);
                    }
                }
            }
        }
    }
}
